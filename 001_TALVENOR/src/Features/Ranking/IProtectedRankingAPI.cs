/*
 * Declares the Refit client for protected-ranking calls: a summary lookup by player and event
 * year, and an apply call taking only the player id. Both are GET requests that declare a Bearer
 * Authorization header.
 */
using System.Threading.Tasks;
using Refit;
using System.Text.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TALVENOR.Features.Ranking
{
    public interface IProtectedRankingAPI
    {
        [Get("/api/gateway/entries/protectedranking")]
        [Headers("Authorization: Bearer")]
        Task<ProtectedRankingResponse> GetProtectedRankingSummary([AliasAs("playerId")] string playerId,
                                                                  [AliasAs("eventyear")] int eventYear );
        /// <summary>
        /// Although it applies, this is an HTTP GET: the player id goes in the query string and no
        /// body is sent.
        /// </summary>
        [Get("/api/gateway/entries/sendprotectedrankingemail")]
        [Headers("Authorization: Bearer")]
        Task<PRankingSentMailResponse> ApplyProtectedRanking([AliasAs("playerId")] string playerId);
    
    }

}
