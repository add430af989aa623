/*
 * Result of a withdrawal for one event as read from JSON: entry settings, agent and entry method,
 * user and partner, and whether the save succeeded. Every number and flag here is non-nullable, so
 * a field absent from the JSON stays 0 or false.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System;
    using System.Text.Json.Serialization;
    using TALVENOR.Converters;
    using TALVENOR.Framework;

    public class WithdrawalResult
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("Choice")]
        public int Choice { get; set; }

        [JsonPropertyName("Within")]
        public int Within { get; set; }

        [JsonPropertyName("UseProtectedRanking")]
        public bool UseProtectedRanking { get; set; }

        [JsonPropertyName("PartnerId")]
        public string PartnerId { get; set; }

        [JsonPropertyName("EntryDate")]
        public DateTime EntryDate { get; set; }

        [JsonPropertyName("AgentId")]
        public int AgentId { get; set; }

        [JsonPropertyName("EntryMethodId")]
        public int EntryMethodId { get; set; }

        /// <summary>
        /// This is the only JSON name in this type written in lower camel case. System.Text.Json
        /// matches names case-sensitively by default, so the JSON must spell it "userId" unless the
        /// serializer options say otherwise.
        /// </summary>
        [JsonPropertyName("userId")]
        public string userId { get; set; }

        [JsonPropertyName("WasSaveSuccessful")]
        public bool WasSaveSuccessful { get; set; }

        [JsonPropertyName("IsDoublesOnSiteEntry")]
        public bool IsDoublesOnSiteEntry { get; set; }

        [JsonPropertyName("EnterDoublesOnSiteMainDrawOnly")]
        public bool EnterDoublesOnSiteMainDrawOnly { get; set; }
    }
}
