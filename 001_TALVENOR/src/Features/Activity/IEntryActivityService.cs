/*
 * Entry-activity lookup that takes a player ID and a MatchType rather than a prebuilt
 * ActivityQuery.
 */
using TALVENOR.Features.Activity.Models;
using TALVENOR.Models.Enums;
using System.Threading.Tasks;

namespace TALVENOR.Features.Activity
{
    public interface IEntryActivityService
    {
        Task<ActivityDataResponse> GetEntryActivitiesAsync(string playerId, MatchType matchType);
    }
}
