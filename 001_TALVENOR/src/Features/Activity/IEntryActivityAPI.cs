/*
 * Bearer-authorized Refit GET for entry activity; Refit flattens the ActivityQuery properties into
 * query-string parameters.
 */
using TALVENOR.Features.Activity.Models;
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.Activity
{
    public interface IEntryActivityAPI
    {
        [Get("/api/gateway/entries/activity")]
        [Headers("Authorization: Bearer")]
        Task<ActivityDataResponse> GetEntryActivities(ActivityQuery activityQueries);
    }
}
