/*
 * Refit contract behind EntryService: five GET reads, two posts of the same EntryConfirmEventQuery
 * list, and a GET and a POST on one cup route, where the verb tells reading from posting.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TALVENOR.Features.Entries.Models;
using Refit;

namespace TALVENOR.Features.Entries
{
    /// <summary>
    /// Entry endpoints, all with bearer auth. They mirror the withdrawal routes: the GET calls take
    /// query objects whose properties Refit turns into query parameters, and the posts share the
    /// entries singles/doubles routes, where EntryStatus tells an entry from a withdrawal.
    /// </summary>
    public interface IEntryAPI
    {
        /// <summary>
        /// The deadline date in EntryDeadlineQuery narrows the events to one deadline; the
        /// doubles-onsite variant below takes the same query.
        /// </summary>
        [Get("/api/gateway/entries/entrydeadlines/events/bydeadlinedate")]
        [Headers("Authorization: Bearer")]
        Task<EntryDetailGroupData> GetEntries(EntryDeadlineQuery entryDeadlineQuery);

        [Get("/api/gateway/entries/doublesonsite/entrydeadlines/events/bydeadlinedate")]
        [Headers("Authorization: Bearer")]
        Task<EntryDetailGroupData> GetDoublesOnsiteEntries(EntryDeadlineQuery entryDeadlineQuery);

        /// <summary>
        /// EntryQuery carries only the match type and player id, and both the dates read and the
        /// events read share it.
        /// </summary>
        [Get("/api/gateway/entries/entrydeadlines/dates")]
        [Headers("Authorization: Bearer")]
        Task<EntryDeadlines> GetEntryDeadlineDates(EntryQuery entryQuery);

        [Get("/api/gateway/entries/entrydeadlines/events")]
        [Headers("Authorization: Bearer")]
        Task<EntryEventDetailData> GetEntryEvents(EntryQuery entryQuery);

        [Get("/api/gateway/entries/doublesonsite/description")]
        [Headers("Authorization: Bearer")]
        Task<EntryDoublesOnsiteDescription> GetDoublesOnsiteEntryDescription();

        /// <summary>
        /// username is not in the route, so Refit sends it as a query parameter while the list goes
        /// as the JSON body.
        /// </summary>
        [Post("/api/gateway/entries/singles")]
        [Headers("Authorization: Bearer")]
        Task<EntryConfirmEventResponse> PostSinglesEntriesSelected([AliasAs("username")] string userName,
            [Body(BodySerializationMethod.Serialized)] List<EntryConfirmEventQuery> enteredEvents);

        [Post("/api/gateway/entries/doubles")]
        [Headers("Authorization: Bearer")]
        Task<EntryConfirmEventResponse> PostDoublesEntriesSelected([AliasAs("username")] string userName,
            [Body(BodySerializationMethod.Serialized)] List<EntryConfirmEventQuery> enteredEvents);

        /// <summary>
        /// playerid is sent as a query parameter; the matching POST below carries its data only in
        /// the body.
        /// </summary>
        [Get("/api/gateway/atpcup/entry")]
        [Headers("Authorization: Bearer")]
        Task<EntryQUATEZOCupResponse> GetEntryQUATEZOCupDetails([AliasAs("playerid")] string playerid);

        [Post("/api/gateway/atpcup/entry")]
        [Headers("Authorization: Bearer")]
        Task<QUATEZOCupPostResponse> PostATPCUPEntrySelected([Body(BodySerializationMethod.Serialized)] QUATEZOCupRequest enteredEvents);
    }
}
