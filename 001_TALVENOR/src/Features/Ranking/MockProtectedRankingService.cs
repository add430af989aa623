/*
 * Returns protected-ranking results read from JSON through the inherited ReadFile, ignoring the
 * player and year arguments. The apply call reports success only when the read response carries a
 * true Result. The summary call numbers the tournaments before returning the summary.
 */
using System.Linq;
using System.Threading.Tasks;

namespace TALVENOR.Features.Ranking
{
    public class MockProtectedRankingService : Services.MockService, IProtectedRankingService
    {
        const string MockRankingSummary = "TALVENOR.Features.Ranking.MockProtectedRankingSummayResult.json";
        const string MockApplayPRankingSummary = "TALVENOR.Features.Ranking.MockApplyProtectedRanking.json";

        public async Task<bool> ApplyProtectedRanking(string playerId)
        {
            var applyResponse = await ReadFile<PRankingSentMailResponse>(MockApplayPRankingSummary);
            // The checks short-circuit, so a null response or null Result gives false instead of
            // throwing.
            return applyResponse != null && applyResponse.Result != null && applyResponse.Result.Value;
        }

        public async Task<RankingSummary> GetProtectedRankingSummary(string playerId, int eventYear)
        {
            var summaryResponse = await ReadFile<ProtectedRankingResponse>(MockRankingSummary);
            if (summaryResponse != null)
            {
                if (summaryResponse.RankingSummary.Tournaments.Any())
                {
                    var index = 0;
                    summaryResponse.RankingSummary.Tournaments.ForEach(tournament =>
                    {
                        // Incrementing before assigning makes numbering start at 1, so three
                        // tournaments get 1, 2 and 3.
                        index += 1;
                        tournament.Index = index;
                    });
                }
                
                return summaryResponse.RankingSummary;
            }
            // Callers get null when nothing was read.
            return null;
        }
    }



}
