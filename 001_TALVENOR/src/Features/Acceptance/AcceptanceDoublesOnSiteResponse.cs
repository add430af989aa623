/*
 * Wraps the doubles on-site event list found under the JSON key "Content".
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance
{
    public class AcceptanceDoublesOnSiteResponse
    {
        [JsonPropertyName("Content")]
        public DoublesOnSiteEventsResponse DoublesOnSiteEventsResponse { get; set; }
    }
}
