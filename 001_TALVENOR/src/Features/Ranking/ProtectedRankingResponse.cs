/*
 * Wraps the ranking summary read from the JSON "Data" property.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Ranking
{
    public class ProtectedRankingResponse
    {
        [JsonPropertyName("Data")]
        public RankingSummary RankingSummary { get; set; }
    }
}
