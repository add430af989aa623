/*
 * Declares the entry operations as asynchronous calls. The reads identify the player by a player
 * id, while the three posts take a user name instead. A MatchType argument selects the kind of
 * match for entries, deadlines and events. Doubles on-site and the team cup have their own
 * methods.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TALVENOR.Features.Entries.Models;
using TALVENOR.Models.Enums;

namespace TALVENOR.Features.Entries
{
    /// <summary>
    /// Entries for the signed-in player: deadlines, events, the entries per deadline, doubles
    /// on-site and the team cup, and posting the selected entries.
    /// </summary>
    public interface IEntryService
    {
        /// <summary>
        /// deadlineDate is a string rather than a DateTime, and the result is grouped for that one
        /// deadline.
        /// </summary>
        Task<EntryDetailGroupData> GetEntriesAsync(string playerId, MatchType matchType, string deadlineDate);
        Task<EntryDetailGroupData> GetDoublesOnsiteEntriesAsync(string playerId, string deadlineDate);
        Task<EntryDeadlines> GetEntryDeadlineDatesAsync(string playerId, MatchType matchType);
        Task<EntryEventDetailData> GetEntryEventsAsync(string playerId, MatchType matchType);
        Task<EntryDoublesOnsiteDescription> GetDoublesOnsiteEntryDescriptionAsync();
        /// <summary>
        /// The singles and doubles posts have the same shape and response type, so the caller picks
        /// one by match kind.
        /// </summary>
        Task<EntryConfirmEventResponse> PostSinglesEntriesSelected(string userName, List<EntryDetail> enteredSelectedEvents);
        Task<EntryConfirmEventResponse> PostDoublesEntriesSelected(string userName, List<EntryDetail> enteredSelectedEvents);
        Task<EntryQUATEZOCupResponse> GetEntryQUATEZOCupAsync(string playerid);
        /// <summary>
        /// The team cup post sends one EntryQUATEZOCup rather than a list, and returns its own
        /// response type.
        /// </summary>
        Task<QUATEZOCupPostResponse> PostATPCUPEntrySelected(string userName, EntryQUATEZOCup enteredSelectedEvents);
    }
}
