/*
 * Summary of an event the player can withdraw from, deserialized by explicit JSON names and
 * derived from ObservableObject so that subclasses can use its property helpers. It holds the
 * prize, currency, hospitality and the singles and doubles entry and withdrawal deadlines, and
 * adds one computed image for the event type.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System;
    using System.Text.Json.Serialization;
    using TALVENOR.Converters;
    using TALVENOR.Framework;

    public class WithdrawalEvent : ObservableObject
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("EventDisplayName")]
        public string EventDisplayName { get; set; }

        [JsonPropertyName("EventName")]
        public string EventName { get; set; }

        [JsonPropertyName("EventType")]
        public string EventType { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("Prize")]
        public int? Prize { get; set; }

        [JsonPropertyName("CurrSymbol")]
        public string CurrSymbol { get; set; }

        [JsonPropertyName("Hospitality")]
        public string Hospitality { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("SglEntryDeadline")]
        public DateTime? SglEntryDeadline { get; set; }

        /// <summary>
        /// Unlike the other deadline fields, DblEntryDeadline has no NullableDateTimeConverter
        /// attribute, so it goes through the serializer's default handling of nullable DateTime.
        /// </summary>
        [JsonPropertyName("DblEntryDeadline")]
        public DateTime? DblEntryDeadline { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("SglWithdrawalDeadline")]
        public DateTime? SglWithdrawalDeadline { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("DblWithdrawalDeadline")]
        public DateTime? DblWithdrawalDeadline { get; set; }

        /// <summary>
        /// Recomputed on every read from EventType through DisplayConfiguration, and marked
        /// JsonIgnore so it is never written to or read from JSON.
        /// </summary>
        [JsonIgnore]
        public string EventTypeImage
        {
            get
            {
                return DisplayConfiguration.GetColoredEventTypeImg(EventType);
            }
        }
    }
}
