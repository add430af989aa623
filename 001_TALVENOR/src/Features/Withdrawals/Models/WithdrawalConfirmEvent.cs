/*
 * JSON shape of one event in a withdrawal confirmation. It carries the entry status, choice,
 * within and protected-rank settings, agent and entry method, user and partner, the entry date and
 * the save outcome. Each property is bound by an explicit JSON name through System.Text.Json.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System;
    using System.Text.Json.Serialization;
    using TALVENOR.Converters;

    public class WithdrawalConfirmEvent
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("EntryStatus")]
        public string EntryStatus { get; set; }

        /// <summary>
        /// Choice, Within, AgentId and EntryMethodId are nullable and are read through the
        /// project's NullableIntConverter rather than the serializer's default integer handling.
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

        /// <summary>
        /// The two doubles on-site flags are nullable here, unlike in the query type, so a field
        /// missing from the JSON leaves them null instead of false.
        /// </summary>
        [JsonPropertyName("IsDoublesOnSiteEntry")]
        public bool? IsDoublesOnSiteEntry { get; set; }

        [JsonPropertyName("EnterDoublesOnSiteMainDrawOnly")]
        public bool? EnterDoublesOnSiteMainDrawOnly { get; set; }
    }
}
