/*
 * Turns the entry screens' arguments into the gateway's query and request objects and hands them
 * to one Refit client. Each Refit task is returned unawaited, so a response or a failure arrives
 * where the caller awaits it. The reads differ only in which query object they fill. The singles
 * and doubles posts share ToConfirmQueries and differ only in route, and the cup post copies four
 * fields into its own request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TALVENOR.Features.Entries.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Refit;

namespace TALVENOR.Features.Entries
{
    /// <summary>
    /// Live implementation over a Refit client built on the authenticated HttpClient. A failed
    /// call throws to the page, which shows its error state.
    /// </summary>
    public class EntryService : IEntryService
    {
        /// <summary>
        /// Created once in the constructor and used by every method, so all calls of one instance
        /// go to the same base URL.
        /// </summary>
        private readonly IEntryAPI EntryAPI;

        public EntryService()
        {
            // The base URL is read here only; a later change to the settings does not reach an
            // existing instance.
            EntryAPI = RestService.For<IEntryAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public Task<EntryDetailGroupData> GetEntriesAsync(string playerId, MatchType matchType, string deadlineDate)
        {
            // The match type is sent as its enum name, for example "Singles", as for withdrawals.
            var query = new EntryDeadlineQuery { MatchType = matchType.ToString(), PlayerId = playerId, EntryDeadlineDate = deadlineDate };
            return EntryAPI.GetEntries(query);
        }

        public Task<EntryDetailGroupData> GetDoublesOnsiteEntriesAsync(string playerId, string deadlineDate)
        {
            // No match type is set, so only the separate doubles-onsite route tells this read from
            // GetEntriesAsync.
            var query = new EntryDeadlineQuery { PlayerId = playerId, EntryDeadlineDate = deadlineDate };
            return EntryAPI.GetDoublesOnsiteEntries(query);
        }

        public Task<EntryDeadlines> GetEntryDeadlineDatesAsync(string playerId, MatchType matchType)
        {
            // EntryQuery has no deadline date, so the same query shape serves both the
            // deadline-date list and the events list.
            var query = new EntryQuery { MatchType = matchType.ToString(), PlayerId = playerId };
            return EntryAPI.GetEntryDeadlineDates(query);
        }

        public Task<EntryEventDetailData> GetEntryEventsAsync(string playerId, MatchType matchType)
        {
            var query = new EntryQuery { MatchType = matchType.ToString(), PlayerId = playerId };
            return EntryAPI.GetEntryEvents(query);
        }

        public Task<EntryDoublesOnsiteDescription> GetDoublesOnsiteEntryDescriptionAsync()
        {
            return EntryAPI.GetDoublesOnsiteEntryDescription();
        }

        public Task<EntryConfirmEventResponse> PostSinglesEntriesSelected(string userName, List<EntryDetail> enteredSelectedEvents)
        {
            // The user name travels twice: as the username query parameter and as the UserId of
            // each query.
            var events = ToConfirmQueries(userName, enteredSelectedEvents);
            return EntryAPI.PostSinglesEntriesSelected(userName, events);
        }

        public Task<EntryConfirmEventResponse> PostDoublesEntriesSelected(string userName, List<EntryDetail> enteredSelectedEvents)
        {
            var events = ToConfirmQueries(userName, enteredSelectedEvents);
            return EntryAPI.PostDoublesEntriesSelected(userName, events);
        }

        public Task<EntryQUATEZOCupResponse> GetEntryQUATEZOCupAsync(string playerid)
        {
            return EntryAPI.GetEntryQUATEZOCupDetails(playerid);
        }

        /// <summary>
        /// Only the year, event id, player id and IsRegistered are posted; the entry's other fields
        /// stay local.
        /// </summary>
        public Task<QUATEZOCupPostResponse> PostATPCUPEntrySelected(string userName, EntryQUATEZOCup enteredSelectedEvents)
        {
            var request = new QUATEZOCupRequest
            {
                EventYear = enteredSelectedEvents.EventYear,
                EventId = enteredSelectedEvents.EventId,
                PlayerId = enteredSelectedEvents.PlayerId,
                IsRegistered = enteredSelectedEvents.IsRegistered
            };
            return EntryAPI.PostATPCUPEntrySelected(request);
        }

        /// <summary>
        /// One query per selected event, in list order; an unset choice or within goes out as 0.
        /// </summary>
        private static List<EntryConfirmEventQuery> ToConfirmQueries(string userName, List<EntryDetail> entries)
        {
            // An empty selection yields an empty list, which is still posted.
            var queries = new List<EntryConfirmEventQuery>();
            foreach (var e in entries)
            {
                // Example: Choice null and Within 2 give Choice 0 and Within 2.
                // IsDoublesOnSiteMainDrawOnly null gives false, while IsDoublesOnSiteEntry and
                // PartnerId pass through unchanged.
                queries.Add(new EntryConfirmEventQuery
                {
                    EventYear = e.EventYear,
                    EventId = e.EventId,
                    EntryStatus = e.EntryStatus,
                    Choice = e.Choice ?? 0,
                    Within = e.Within ?? 0,
                    UseProtectedRanking = e.UseProtectedRank,
                    PartnerId = e.PartnerId,
                    UserId = userName,
                    IsDoublesOnSiteEntry = e.IsDoublesOnSiteEntry,
                    EnterDoublesOnSiteMainDrawOnly = e.IsDoublesOnSiteMainDrawOnly ?? false
                });
            }
            return queries;
        }
    }
}
