/*
 * Request body for confirming an entry, using the same keys as EntryConfirmEvent but with no
 * agent, method or date fields. Choice and Within are plain ints, so an instance whose choice was
 * never set still serializes them as 0 rather than null.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryConfirmEventQuery
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("EntryStatus")]
        public string EntryStatus { get; set; }

        [JsonPropertyName("Choice")]
        public int Choice { get; set; }

        [JsonPropertyName("Within")]
        public int Within { get; set; }

        [JsonPropertyName("UseProtectedRanking")]
        public bool UseProtectedRanking { get; set; }

        [JsonPropertyName("PartnerId")]
        public string PartnerId { get; set; }

        [JsonPropertyName("UserId")]
        public string UserId { get; set; }

        /// <summary>
        /// Nullable, so these two flags can be sent as JSON null.
        /// </summary>
        [JsonPropertyName("IsDoublesOnSiteEntry")]
        public bool? IsDoublesOnSiteEntry { get; set; }

        [JsonPropertyName("EnterDoublesOnSiteMainDrawOnly")]
        public bool? EnterDoublesOnSiteMainDrawOnly { get; set; }
    }
}
