/*
 * Answers the same calls as the live acceptance service by deserializing bundled JSON resources
 * through ReadFile from the MockService base. Each method maps to exactly one resource name and
 * reads it again on every call. No state is kept between calls.
 */
using System.Threading.Tasks;
using TALVENOR.Features.Acceptance.Models;
using TALVENOR.Services;

namespace TALVENOR.Features.Acceptance
{
    /// <summary>
    /// Serves the acceptance lists from bundled JSON files instead of the live service; the year
    /// and event are not inspected.
    /// </summary>
    public class MockAcceptanceService : MockService, IAcceptanceService
    {
        /// <summary>
        /// Each name joins the dotted Features.Acceptance.Mocks path and a file name, so a moved or
        /// renamed mock file needs its constant changed to match.
        /// </summary>
        private const string MockSinglesAcceptanceListFileName = "TALVENOR.Features.Acceptance.Mocks.SinglesAcceptanceList.json";
        private const string MockDoublesAcceptanceListFileName = "TALVENOR.Features.Acceptance.Mocks.DoublesAcceptanceList.json";
        private const string MockSinglesAcceptanceEventsFileName = "TALVENOR.Features.Acceptance.Mocks.SinglesAcceptanceEvents.json";
        private const string MockDoublesAcceptanceEventsFileName = "TALVENOR.Features.Acceptance.Mocks.DoublesAcceptanceEvents.json";
        private const string MockDoublesOnSiteAcceptanceListFileName = "TALVENOR.Features.Acceptance.Mocks.DoublesOnSiteAcceptanceList.json";
        private const string MockQUATEZOCupAcceptanceListFileName = "TALVENOR.Features.Acceptance.Mocks.QUATEZOCupAcceptanceList.json";

        public async Task<AcceptanceListDataResponse> GetSinglesAcceptanceListAsync(int eventYear, int eventID) => await ReadFile<AcceptanceListDataResponse>(MockSinglesAcceptanceListFileName);

        public async Task<AcceptanceListDataResponse> GetDoublesAcceptanceListAsync(int eventYear, int eventID) => await ReadFile<AcceptanceListDataResponse>(MockDoublesAcceptanceListFileName);

        public async Task<AcceptanceEventsResponse> GetSinglesAcceptanceAvailableEventsAsync() => await ReadFile<AcceptanceEventsResponse>(MockSinglesAcceptanceEventsFileName);

        public async Task<AcceptanceEventsResponse> GetDoublesAcceptanceAvailableEventsAsync() => await ReadFile<AcceptanceEventsResponse>(MockDoublesAcceptanceEventsFileName);

        /// <summary>
        /// The on-site doubles and QUATEZO cup lists each have their own response type and
        /// resource, while the singles and doubles lists share AcceptanceListDataResponse.
        /// </summary>
        public async Task<AcceptanceDoublesOnSiteResponse> GetDoublesOnSiteAcceptanceListAsync() => await ReadFile<AcceptanceDoublesOnSiteResponse>(MockDoublesOnSiteAcceptanceListFileName);

        public async Task<AcceptanceQUATEZOCupResponse> GetQUATEZOCupAcceptanceListAsync() => await ReadFile<AcceptanceQUATEZOCupResponse>(MockQUATEZOCupAcceptanceListFileName);
    }
}
