/*
 * Answers every IEntryService call with canned data: each method picks a fixed JSON resource name
 * and returns whatever the inherited ReadFile deserializes from it. Only the match type affects
 * the result, choosing between a singles and a doubles resource. Player IDs, deadline dates, user
 * names and selected events are accepted only to satisfy the interface and are never read, so
 * repeated calls with any arguments return content from the same resource.
 */
using TALVENOR.Features.Entries.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TALVENOR.Features.Entries
{
    public class MockEntryService : MockService, IEntryService
    {
        /// <summary>
        /// Each constant is passed unchanged to ReadFile, so it must match the name ReadFile
        /// resolves exactly, including the dotted namespace-style prefix.
        /// </summary>
        private const string MockSinglesEntryFileName = "TALVENOR.Features.Entries.Mocks.SinglesEntry.json";
        private const string MockDoublesEntryFileName = "TALVENOR.Features.Entries.Mocks.DoublesEntry.json";
        private const string MockDoublesOnsiteEntryFileName = "TALVENOR.Features.Entries.Mocks.DoublesOnsiteEntry.json";
        private const string MockSinglesEntryDeadlinesFileName = "TALVENOR.Features.Entries.Mocks.SinglesEntryDeadlines.json";
        private const string MockDoublesEntryDeadlinesFileName = "TALVENOR.Features.Entries.Mocks.DoublesEntryDeadlines.json";
        private const string MockSinglesEntryEventsFileName = "TALVENOR.Features.Entries.Mocks.SinglesEntryEvents.json";
        private const string MockDoublesEntryEventsFileName = "TALVENOR.Features.Entries.Mocks.DoublesEntryEvents.json";
        private const string MockDoublesOnsiteEntryDescriptionFileName = "TALVENOR.Features.Entries.Mocks.DoublesOnsiteEntryDescription.json";
        private const string MockEntrySinglesConfirmDataFileName = "TALVENOR.Features.Entries.Mocks.MockEntrySinglesConfirmData.json";
        private const string MockEntryDoublesConfirmDataFileName = "TALVENOR.Features.Entries.Mocks.MockEntryDoublesConfirmData.json";
        private const string MockEntryQUATEZOCupFileName = "TALVENOR.Features.Entries.Mocks.MockEntriesQUATEZOCup.json";
        private const string MockQUATEZOCupPostResponseFileName = "TALVENOR.Features.Entries.Mocks.MockATPCUPPostResponse.json";

        public async Task<EntryDetailGroupData> GetEntriesAsync(string playerId , MatchType matchType ,string deadlineDate )
        {
            // Only Singles maps to the singles file; Doubles, or any other enum value, falls
            // through to the doubles file.
            string MockEntryFileName = matchType.Equals(MatchType.Singles) ? MockSinglesEntryFileName : MockDoublesEntryFileName;

            return await ReadFile<EntryDetailGroupData>(MockEntryFileName);
        }

        /// <summary>
        /// No match type is taken here, so the doubles onsite resource is always returned, whatever
        /// the player or deadline.
        /// </summary>
        public async Task<EntryDetailGroupData> GetDoublesOnsiteEntriesAsync(string playerId, string deadlineDate)
        {
            string MockEntryFileName = MockDoublesOnsiteEntryFileName;

            return await ReadFile<EntryDetailGroupData>(MockEntryFileName);
        }

        public async Task<EntryDeadlines> GetEntryDeadlineDatesAsync(string playerId ,MatchType matchType)
        {
            // Same Singles-versus-everything-else choice as GetEntriesAsync, applied to the
            // deadline resources.
            string MockEntryFileName = matchType.Equals(MatchType.Singles) ? MockSinglesEntryDeadlinesFileName : MockDoublesEntryDeadlinesFileName;

            return await ReadFile<EntryDeadlines>(MockEntryFileName);
        }

        public async Task<EntryEventDetailData> GetEntryEventsAsync(string playerId , MatchType matchType)
        {
            // Same selection rule again, applied to the entry event resources.
            var MockEntryFileName = matchType.Equals(MatchType.Singles)  ? MockSinglesEntryEventsFileName : MockDoublesEntryEventsFileName;

            return await ReadFile<EntryEventDetailData>(MockEntryFileName);

        }

        /// <summary>
        /// Takes no arguments and always reads the onsite description resource.
        /// </summary>
        public async Task<EntryDoublesOnsiteDescription> GetDoublesOnsiteEntryDescriptionAsync()
        {
            return await ReadFile<EntryDoublesOnsiteDescription>(MockDoublesOnsiteEntryDescriptionFileName);
        }

        /// <summary>
        /// The selected events are not inspected, so an empty or null list gets the same fixed
        /// confirmation as a full one.
        /// </summary>
        public async Task<EntryConfirmEventResponse> PostSinglesEntriesSelected(string userName, List<EntryDetail> enteredSelectedEvents)
        {
            return await ReadFile<EntryConfirmEventResponse>(MockEntrySinglesConfirmDataFileName);

        }

        /// <summary>
        /// Mirrors the singles post, reading the doubles confirmation resource instead.
        /// </summary>
        public async Task<EntryConfirmEventResponse> PostDoublesEntriesSelected(string userName, List<EntryDetail> enteredSelectedEvents)
        {
            return await ReadFile<EntryConfirmEventResponse>(MockEntryDoublesConfirmDataFileName);

        }

        /// <summary>
        /// The player id is ignored and every caller gets the same cup entry data.
        /// </summary>
        public async Task<EntryQUATEZOCupResponse> GetEntryQUATEZOCupAsync(string playerid)
        {
            return await ReadFile<EntryQUATEZOCupResponse>(MockEntryQUATEZOCupFileName);
        }

        /// <summary>
        /// The submitted cup entry is not read, so the response is the same for any input.
        /// </summary>
        public async Task<QUATEZOCupPostResponse> PostATPCUPEntrySelected(string userName, EntryQUATEZOCup enteredSelectedEvents)
        {
            return await ReadFile<QUATEZOCupPostResponse>(MockQUATEZOCupPostResponseFileName);
        }
    }
}
