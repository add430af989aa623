/*
 * Returns canned entry activity through the base MockService's ReadFile in place of a network
 * call, with the file picked by match type and playerId ignored.
 */
using System.Threading.Tasks;
using TALVENOR.Features.Activity.Models;
using TALVENOR.Services;
using TALVENOR.Models.Enums;

namespace TALVENOR.Features.Activity
{
    public class MockEntryActivityService : MockService, IEntryActivityService
    {
        const string MockEntryActivitySinglesFileName = "TALVENOR.Features.Activity.Mock.MockEntryActivitySinglesData.json";
        const string MockEntryActivityDoublesFileName = "TALVENOR.Features.Activity.Mock.MockEntryActivityDoublesData.json";

        public async Task<ActivityDataResponse> GetEntryActivitiesAsync(string playerId, MatchType matchType)
        {
            // Any match type other than Singles, not just Doubles, gets the doubles data.
            string fileName = matchType.Equals(MatchType.Singles) ? MockEntryActivitySinglesFileName : MockEntryActivityDoublesFileName;

            return await ReadFile<ActivityDataResponse>(fileName);
        }
    }
}
