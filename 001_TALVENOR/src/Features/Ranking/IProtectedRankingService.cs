/*
 * Service-level protected-ranking calls that return a ranking summary and a plain success flag,
 * not the API's response types.
 */
using System.Threading.Tasks;

namespace TALVENOR.Features.Ranking
{
    public interface IProtectedRankingService
    {
        Task<RankingSummary> GetProtectedRankingSummary(string playerId, int eventYear);
        Task<bool> ApplyProtectedRanking(string playerId);
    }
}
