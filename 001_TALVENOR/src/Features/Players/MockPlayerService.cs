/*
 * Serves player search from a fixed JSON file read through the inherited ReadFile, so results come
 * from canned data. SearchPlayers loads the whole response on every call and then filters it in
 * memory.
 */
using TALVENOR.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TALVENOR.Features.Players
{
    public class MockPlayerService : MockService, IPlayerService
    {
        const string MockPlayerSearchFileName = "TALVENOR.Features.Players.MockPlayerSearchData.json";

        public MockPlayerService()
        {

        }

        public async Task<List<Player>> SearchPlayers(string searchTerm)
        {
            var playerSearchResponse = await ReadFile<PlayerSearchResponse>(MockPlayerSearchFileName);
            var filteredPlayers = new List<Player>();
            // A null response or an empty Players list leaves the list empty, so callers always
            // get a list and never null.
            if (playerSearchResponse != null && playerSearchResponse.Players.Any())
            {
                filteredPlayers = playerSearchResponse.Players.Where(p => p.Status == PlayerStatus.Active &&
                (p.FirstName.StartsWith(searchTerm, System.StringComparison.CurrentCultureIgnoreCase) || p.LastName.StartsWith(searchTerm, System.StringComparison.CurrentCultureIgnoreCase))).ToList();
            }
            return filteredPlayers;
        }
    }
}
