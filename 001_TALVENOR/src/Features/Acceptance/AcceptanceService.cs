using System.Threading.Tasks;
using TALVENOR.Features.Acceptance.Models;
using TALVENOR.Services;
using TALVENOR.Utils;
using Refit;

namespace TALVENOR.Features.Acceptance
{
    /// <summary>
    /// Live implementation over IAcceptanceAPI. Every call returns null instead of throwing;
    /// failures go to telemetry.
    /// </summary>
    public class AcceptanceService : NullOnErrorService, IAcceptanceService
    {
        private readonly IAcceptanceAPI AcceptanceAPI;

        public AcceptanceService()
        {
            AcceptanceAPI = RestService.For<IAcceptanceAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public Task<AcceptanceListDataResponse> GetSinglesAcceptanceListAsync(int eventYear, int eventID)
        {
            var query = new EventQuery { EventYear = eventYear, EventId = eventID };
            return CallAsync(() => AcceptanceAPI.GetSinglesAcceptanceList(query), nameof(GetSinglesAcceptanceListAsync));
        }

        public Task<AcceptanceListDataResponse> GetDoublesAcceptanceListAsync(int eventYear, int eventID)
        {
            var query = new EventQuery { EventYear = eventYear, EventId = eventID };
            return CallAsync(() => AcceptanceAPI.GetDoublesAcceptanceList(query), nameof(GetDoublesAcceptanceListAsync));
        }

        public Task<AcceptanceEventsResponse> GetSinglesAcceptanceAvailableEventsAsync()
        {
            return CallAsync(() => AcceptanceAPI.GetSinglesAcceptanceAvailableEvents(), nameof(GetSinglesAcceptanceAvailableEventsAsync));
        }

        public Task<AcceptanceEventsResponse> GetDoublesAcceptanceAvailableEventsAsync()
        {
            return CallAsync(() => AcceptanceAPI.GetDoublesAcceptanceAvailableEvents(), nameof(GetDoublesAcceptanceAvailableEventsAsync));
        }

        public Task<AcceptanceDoublesOnSiteResponse> GetDoublesOnSiteAcceptanceListAsync()
        {
            return CallAsync(() => AcceptanceAPI.GetDoublesOnSiteAcceptanceList(), nameof(GetDoublesOnSiteAcceptanceListAsync));
        }

        public Task<AcceptanceQUATEZOCupResponse> GetQUATEZOCupAcceptanceListAsync()
        {
            return CallAsync(() => AcceptanceAPI.GetQUATEZOCupAcceptanceList(), nameof(GetQUATEZOCupAcceptanceListAsync));
        }
    }
}
