/*
 * Holds one entry confirmation as exchanged in JSON, with each property bound to an explicit JSON
 * key. Choice, Within, AgentId and EntryMethodId are nullable and read through
 * NullableIntConverter. EntryDate is a plain DateTime with no converter, so it stays
 * DateTime.MinValue when the JSON omits it. EntryDetail has properties with the names
 * WasSaveSuccessful, IsDoublesOnSiteEntry and EnterDoublesOnSiteMainDrawOnly, but there they are
 * JsonIgnore.
 */
using TALVENOR.Converters;
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryConfirmEvent
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("EntryStatus")]
        public string EntryStatus { get; set; }

        /// <summary>
        /// Nullable here, unlike the plain int Choice and Within of EntryConfirmEventQuery.
        /// </summary>
        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Choice")]
        public int? Choice { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Within")]
        public int? Within { get; set; }

        [JsonPropertyName("UseProtectedRanking")]
        public bool UseProtectedRanking { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("AgentId")]
        public int? AgentId { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("EntryMethodId")]
        public int? EntryMethodId { get; set; }

        [JsonPropertyName("UserId")]
        public string UserId { get; set; }

        [JsonPropertyName("PartnerId")]
        public string PartnerId { get; set; }

        [JsonPropertyName("EntryDate")]
        public DateTime EntryDate { get; set; }

        [JsonPropertyName("WasSaveSuccessful")]
        public bool WasSaveSuccessful { get; set; }

        [JsonPropertyName("IsDoublesOnSiteEntry")]
        public bool? IsDoublesOnSiteEntry { get; set; }

        [JsonPropertyName("EnterDoublesOnSiteMainDrawOnly")]
        public bool? EnterDoublesOnSiteMainDrawOnly { get; set; }
    }
}
