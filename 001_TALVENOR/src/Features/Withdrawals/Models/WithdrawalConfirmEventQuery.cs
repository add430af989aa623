/*
 * Request body for one event to confirm for withdrawal. It uses the same JSON names as the confirm
 * event type but leaves out agent, entry method, entry date and save result.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System.Text.Json.Serialization;
    using TALVENOR.Converters;

    public class WithdrawalConfirmEventQuery
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("EntryStatus")]
        public string EntryStatus { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Choice")]
        public int? Choice { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Within")]
        public int? Within { get; set; }

        [JsonPropertyName("UseProtectedRanking")]
        public bool UseProtectedRanking { get; set; }

        [JsonPropertyName("PartnerId")]
        public string PartnerId { get; set; }

        [JsonPropertyName("UserId")]
        public string UserId { get; set; }

        /// <summary>
        /// These two flags are plain bools here, so they are sent as false when never set, whereas
        /// the confirm event type keeps them nullable.
        /// </summary>
        [JsonPropertyName("EnterDoublesOnSiteMainDrawOnly")]
        public bool EnterDoublesOnSiteMainDrawOnly { get; set; }

        [JsonPropertyName("IsDoublesOnSiteEntry")]
        public bool IsDoublesOnSiteEntry { get; set; }
    }
}
