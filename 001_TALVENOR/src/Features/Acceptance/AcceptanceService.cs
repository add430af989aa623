/*
 * Fetches the acceptance lists, and the events that have them, through a Refit client built once
 * per instance over the authenticated HTTP client. The singles and doubles list calls wrap the
 * year and event in an EventQuery, and the other calls take no input. No method awaits or catches
 * anything: each passes the Refit task straight back to the caller.
 */
using System.Threading.Tasks;
using TALVENOR.Features.Acceptance.Models;
using TALVENOR.Utils;
using Refit;

namespace TALVENOR.Features.Acceptance
{
    /// <summary>
    /// Live implementation over IAcceptanceAPI. A failed call throws to the page, which shows its
    /// error message.
    /// </summary>
    public class AcceptanceService : IAcceptanceService
    {
        private readonly IAcceptanceAPI AcceptanceAPI;

        public AcceptanceService()
        {
            // The client is built from App.CurrentSettings.BaseTALVENORServiceUrl, so that setting
            // must already hold the service URL when this service is created.
            AcceptanceAPI = RestService.For<IAcceptanceAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public Task<AcceptanceListDataResponse> GetSinglesAcceptanceListAsync(int eventYear, int eventID)
        {
            var query = new EventQuery { EventYear = eventYear, EventId = eventID };
            return AcceptanceAPI.GetSinglesAcceptanceList(query);
        }

        public Task<AcceptanceListDataResponse> GetDoublesAcceptanceListAsync(int eventYear, int eventID)
        {
            var query = new EventQuery { EventYear = eventYear, EventId = eventID };
            return AcceptanceAPI.GetDoublesAcceptanceList(query);
        }

        public Task<AcceptanceEventsResponse> GetSinglesAcceptanceAvailableEventsAsync()
        {
            return AcceptanceAPI.GetSinglesAcceptanceAvailableEvents();
        }

        public Task<AcceptanceEventsResponse> GetDoublesAcceptanceAvailableEventsAsync()
        {
            return AcceptanceAPI.GetDoublesAcceptanceAvailableEvents();
        }

        public Task<AcceptanceDoublesOnSiteResponse> GetDoublesOnSiteAcceptanceListAsync()
        {
            return AcceptanceAPI.GetDoublesOnSiteAcceptanceList();
        }

        public Task<AcceptanceQUATEZOCupResponse> GetQUATEZOCupAcceptanceListAsync()
        {
            return AcceptanceAPI.GetQUATEZOCupAcceptanceList();
        }
    }
}
