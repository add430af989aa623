/*
 * Singles and doubles preliminary lists of one event, found by year and id, plus the events list
 * chosen by match type, deadline date and event type.
 */
using System.Threading.Tasks;
using TALVENOR.Features.Preliminary.Models;
using TALVENOR.Models.Enums;

namespace TALVENOR.Features.Preliminary.Service
{
    public interface IPreliminaryService
    {
        Task<PreliminaryResponseData> GetSinglesPreliminaryListAsync(int eventYear, string eventId);
        Task<PreliminaryResponseData> GetDoublesPreliminaryListAsync(int eventYear, string eventId);
        Task<PreliminaryEventsData> GetPreliminariesEventsAsync(MatchType matchType, string deadlineDate, string eventType);
    }
}
