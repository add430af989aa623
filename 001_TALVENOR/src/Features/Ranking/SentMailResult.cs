/*
 * Holds the JSON flag that reports whether the protected-ranking email was sent.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Ranking
{
    public class SentMailResult
    {
        [JsonPropertyName("ProtectedRankingEmailSent")]
        public bool Value { get; set; }
    }
}
