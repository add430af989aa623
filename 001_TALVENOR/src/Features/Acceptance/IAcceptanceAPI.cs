/*
 * Refit contract for the acceptance-list gateway: Refit generates the HTTP client and maps each
 * method to a GET on its route. Singles and doubles each have an events call and a list call. The
 * list calls take an EventQuery, whose properties Refit flattens into query-string parameters.
 * Every call except the doubles on-site list sends the Authorization Bearer header.
 */
using TALVENOR.Features.Acceptance.Models;
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.Acceptance
{
    public interface IAcceptanceAPI
    {
        [Get("/api/gateway/acceptancelist/events/singles")]
        [Headers("Authorization: Bearer")]
        Task<AcceptanceEventsResponse> GetSinglesAcceptanceAvailableEvents();

        [Get("/api/gateway/acceptancelist/singles")]
        [Headers("Authorization: Bearer")]
        Task<AcceptanceListDataResponse> GetSinglesAcceptanceList(EventQuery eventQueries);

        [Get("/api/gateway/acceptancelist/events/doubles")]
        [Headers("Authorization: Bearer")]
        Task<AcceptanceEventsResponse> GetDoublesAcceptanceAvailableEvents();

        [Get("/api/gateway/acceptancelist/doubles")]
        [Headers("Authorization: Bearer")]
        Task<AcceptanceListDataResponse> GetDoublesAcceptanceList(EventQuery eventQueries);

        [Get("/api/gateway/acceptancelist/doublesonsite")]
        Task<AcceptanceDoublesOnSiteResponse> GetDoublesOnSiteAcceptanceList();

        [Get("/api/gateway/atpcup/acceptancelists")]
        [Headers("Authorization: Bearer")]
        Task<AcceptanceQUATEZOCupResponse> GetQUATEZOCupAcceptanceList();
    }
}
