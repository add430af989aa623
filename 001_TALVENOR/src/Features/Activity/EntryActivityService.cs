/*
 * Fetches a player's entry activity from the remote service through a Refit-generated client,
 * sending the player id and the match type's enum name together as one query object.
 */
using Refit;
using System.Threading.Tasks;
using TALVENOR.Features.Activity.Models;
using TALVENOR.Utils;
using TALVENOR.Models.Enums;

namespace TALVENOR.Features.Activity
{
    public class EntryActivityService : IEntryActivityService
    {
        private readonly IEntryActivityAPI EntryActivityAPI;

        public EntryActivityService()
        {
            // The base URL is read once here, so an existing instance keeps using it even if the
            // settings change later.
            EntryActivityAPI = RestService.For<IEntryActivityAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<ActivityDataResponse> GetEntryActivitiesAsync(string playerId, MatchType matchType)
        {
            var query = new ActivityQuery
            {
                PlayerId = playerId,
                MatchType = matchType.ToString()
            };

            return await EntryActivityAPI.GetEntryActivities(query);
        }
    }
}
