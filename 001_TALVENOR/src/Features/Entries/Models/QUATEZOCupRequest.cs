/*
 * Request body for an event registration, using the same JSON keys as the matching fields of
 * EntryQUATEZOCup. IsRegistered is sent as given.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class QUATEZOCupRequest
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("PlayerId")]
        public string PlayerId { get; set; }

        [JsonPropertyName("IsRegistered")]
        public bool IsRegistered { get; set; }
    }
}
