/*
 * Refit contract behind the preliminary service: one events read, plus the singles list read and
 * the doubles list read.
 */
using System.Threading.Tasks;
using TALVENOR.Features.Preliminary.Models;
using Refit;

namespace TALVENOR.Features.Preliminary.Service
{
    /// <summary>
    /// Preliminary lists, with bearer auth; the query objects' properties become query-string
    /// parameters.
    /// </summary>
    public interface IPreliminaryAPI
    {
        /// <summary>
        /// Events are read with their own PreliminaryEventsQuery.
        /// </summary>
        [Get("/api/gateway/preliminarylist/events")]
        [Headers("Authorization: Bearer")]
        Task<PreliminaryEventsData> GetPreliminaryEvents(PreliminaryEventsQuery eventQueries);

        /// <summary>
        /// Singles and doubles take the same PreliminaryListQuery and return the same type; only
        /// the route differs.
        /// </summary>
        [Get("/api/gateway/preliminarylist/singles")]
        [Headers("Authorization: Bearer")]
        Task<PreliminaryResponseData> GetSinglesPreliminaryList(PreliminaryListQuery prelimiaryListQueries);

        [Get("/api/gateway/preliminarylist/doubles")]
        [Headers("Authorization: Bearer")]
        Task<PreliminaryResponseData> GetDoublesPreliminaryList(PreliminaryListQuery prelimiaryListQueries);
    }
}
