/*
 * Calls the remote preliminary API through a Refit client. Each method packs its arguments into a
 * query object, awaits the matching API call and returns the deserialized response as is.
 */
using TALVENOR.Features.Preliminary.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Refit;
using System.Threading.Tasks;
using TALVENOR.Extensions;

namespace TALVENOR.Features.Preliminary.Service
{
    public class PreliminaryService : IPreliminaryService
    {
        private readonly IPreliminaryAPI PreliminaryAPI;

        public PreliminaryService()
        {
            // The client and its base URL are fixed at construction, so a later change to
            // App.CurrentSettings does not reach an existing instance.
            PreliminaryAPI = RestService.For<IPreliminaryAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<PreliminaryResponseData> GetSinglesPreliminaryListAsync(int eventYear, string eventId)
        {
            // Singles and doubles lists use the same query shape and differ only in the API method
            // called.
            var preliminaryListQuery = new PreliminaryListQuery()
            {
                EventYear = eventYear,
                EventId = eventId
            };
            return await PreliminaryAPI.GetSinglesPreliminaryList(preliminaryListQuery);
        }

        public async Task<PreliminaryResponseData> GetDoublesPreliminaryListAsync(int eventYear, string eventId)
        {
            var preliminaryListQuery = new PreliminaryListQuery()
            {
                EventYear = eventYear,
                EventId = eventId
            };
            return await PreliminaryAPI.GetDoublesPreliminaryList(preliminaryListQuery);
        }

        public async Task<PreliminaryEventsData> GetPreliminariesEventsAsync(MatchType matchType, string deadlineDate, string eventType)
        {
            // MatchType is turned into text by GetStringValue, and deadlineDate is sent unchanged.
            var preliminaryEventsQuery = new PreliminaryEventsQuery()
            {
                MatchType = matchType.GetStringValue(),
                DeadlineDate = deadlineDate,
                EventLevel = "all" //eventType replaced with all
            };

            return await PreliminaryAPI.GetPreliminaryEvents(preliminaryEventsQuery);
        }
    }
}
