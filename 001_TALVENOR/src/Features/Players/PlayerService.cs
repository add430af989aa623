/*
 * Searches players by name through a Refit-generated client bound to the configured service URL,
 * returning only those with PlayerStatus.A.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TALVENOR.Utils;
using Refit;

namespace TALVENOR.Features.Players
{
    public class PlayerService : IPlayerService
    {
        private readonly IPlayerAPI PlayerAPI;

        public PlayerService()
        {
            // The client is built once per instance from the app settings current at construction
            // time.
            PlayerAPI = RestService.For<IPlayerAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<List<Player>> SearchPlayers(string searchTerm)
        {
            var players = new List<Player>();

            var response = await PlayerAPI.SearchPlayerByName(searchTerm);
            // A null or empty response leaves the empty list, so callers never receive null.
            if (response != null && response.Players.Any())
            {
                players = response.Players.FindAll(p => p.Status == PlayerStatus.A);
            }

            return players;
        }
    }
}
