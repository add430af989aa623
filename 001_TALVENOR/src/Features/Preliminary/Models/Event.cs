/*
 * Event summary read from JSON, with EventType filled from the MainDrawEventType key. Three
 * JsonIgnore properties derive display values each time they are read: an image from
 * DisplayConfiguration, a flag resource id and whether a flag exists.
 */
using System;
using System.Text.Json.Serialization;
using TALVENOR.Converters;

namespace TALVENOR.Features.Preliminary.Models
{
    public class Event
    {
        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("EventName")]
        public string EventName { get; set; }

        [JsonPropertyName("EventDisplayName")]
        public string EventDisplayName { get; set; }

        [JsonPropertyName("MainDrawEventType")]
        public string EventType { get; set; }

        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventCountryCode")]
        public string EventCountryCode { get; set; }

        [JsonPropertyName("EventDate")]
        public DateTime EventDate { get; set; }

        [JsonPropertyName("IsQualifying")]
        public bool IsQualifying { get; set; }

        [JsonIgnore]
        public string EventTypeImage => DisplayConfiguration.GetColoredEventTypeImg(EventType);

        /// <summary>
        /// Lowercases without trimming, so "FRA" gives "fra"; null or empty gives "missing", which
        /// is the same case in which HasFlag is false.
        /// </summary>
        [JsonIgnore]
        public string EventCountryFlagResourceId => string.IsNullOrEmpty(EventCountryCode) ? "missing" : EventCountryCode.ToLower();

        [JsonIgnore]
        public bool HasFlag => !string.IsNullOrEmpty(EventCountryCode);
    }
}
