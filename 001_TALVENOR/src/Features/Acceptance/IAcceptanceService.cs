/*
 * Async-named counterparts of the IAcceptanceAPI calls, with the same response types. The singles
 * and doubles list lookups take an event year and event ID as ints instead of an EventQuery.
 */
using System.Threading.Tasks;

namespace TALVENOR.Features.Acceptance
{
    public interface IAcceptanceService
    {
        Task<AcceptanceListDataResponse> GetSinglesAcceptanceListAsync(int eventYear, int eventID);
        Task<AcceptanceListDataResponse> GetDoublesAcceptanceListAsync(int eventYear, int eventID);
        Task<AcceptanceEventsResponse> GetSinglesAcceptanceAvailableEventsAsync();
        Task<AcceptanceEventsResponse> GetDoublesAcceptanceAvailableEventsAsync();
        Task<AcceptanceDoublesOnSiteResponse> GetDoublesOnSiteAcceptanceListAsync();
        Task<Models.AcceptanceQUATEZOCupResponse> GetQUATEZOCupAcceptanceListAsync();
    }
}
