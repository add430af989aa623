/*
 * Maps one event and adds three computed properties, marked JsonIgnore, that are derived from the
 * event type and the country code for display.
 */
using TALVENOR.Converters;
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance
{
    public class Event
    {
        [JsonPropertyName("EventId")]
        public short EventId { get; set; }

        [JsonPropertyName("EventName")]
        public string EventName { get; set; }

        [JsonPropertyName("EventDisplayName")]
        public string EventDisplayName { get; set; }

        [JsonPropertyName("MainDrawEventType")]
        public string EventType { get; set; }

        [JsonPropertyName("EventYear")]
        public short EventYear { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EventDate")]
        public DateTime? EventDate { get; set; }

        [JsonPropertyName("EventCountryCode")]
        public string EventCountryCode { get; set; }

        [JsonIgnore]
        public string EventTypeImage 
        { 
            // Recomputed on each read by passing EventType to DisplayConfiguration.
            get => DisplayConfiguration.GetColoredEventTypeImg(EventType);
        }

        [JsonIgnore]
        public string EventCountryFlagResourceId 
        {
            get
            {
                // Null or empty codes map to "missing". Any other code is lower-cased under
                // current-culture rules, so "FRA" gives "fra".
                if (string.IsNullOrEmpty(EventCountryCode))
                {
                    return "missing";
                }
                return EventCountryCode.ToLower();
            }
        }

        [JsonIgnore]
        public bool HasFlag
        {
            // Uses the same test as EventCountryFlagResourceId, so this is false exactly when that
            // property takes its "missing" fallback branch.
            get => !string.IsNullOrEmpty(EventCountryCode);
        }
    }
}
