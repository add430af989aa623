/*
 * Describes one tournament calendar entry read from JSON with System.Text.Json, with custom
 * converters turning EventId into a string and EventLevel into a TournamentType. The JsonIgnore
 * properties are computed from the stored fields each time they are read and are never serialized.
 * They supply display values: a flag resource id, an https detail-sheet link, whether to show the
 * sheet button, a filter key, a name split onto two lines for suspended events, and the number of
 * lines the name needs.
 */
using TALVENOR.Converters;
using TALVENOR.Models.Enums;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Tournament
{
    public class Tournament
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonConverter(typeof(IntToStringConverter))]
        [JsonPropertyName("EventId")]
        public string EventId { get; set; }

        [JsonPropertyName("EventDisplayName")]
        public string EventDisplayName { get; set; }

        [JsonPropertyName("EventCountryCode")]
        public string EventCountryCode { get; set; }

        [JsonPropertyName("EventType")]
        public string EventType { get; set; }

        [JsonConverter(typeof(StringToEnumConverter<TournamentType>))]
        [JsonPropertyName("EventLevel")]
        public TournamentType EventLevel { get; set; }

        [JsonPropertyName("TournamentDisplayDate")]
        public string TournamentDisplayDate { get; set; }

        [JsonPropertyName("DetailSheetPdfUrl")]
        public string DetailSheetPdfUrl { get; set; }

        [JsonPropertyName("IsDetailSheetActive")]
        public bool IsDetailSheetActive { get; set; }

        [JsonIgnore]
        public string EventCountryFlagResourceId
        {
            get
            {
                // A null or empty code maps to the fixed id "missing". Any other code is
                // lower-cased, so "ESP" becomes "esp".
                if (string.IsNullOrEmpty(EventCountryCode))
                    return "missing";

                return EventCountryCode?.ToLower();
            }
        }

        [JsonIgnore]
        public bool HasFlag => !string.IsNullOrEmpty(EventCountryCode);

        [JsonIgnore]
        public string EventTypeImage => DisplayConfiguration.GetColoredEventTypeImg(EventType);

        [JsonIgnore]
        public string DetailsSheetUrl
        {
            get
            {
                if (string.IsNullOrEmpty(DetailSheetPdfUrl))
                    return string.Empty;

                return DetailSheetPdfUrl.Replace("http:", "https:");
            }
        }

        [JsonIgnore]
        public bool ShowDetailSheetButton
        {
            get
            {
                // This depends only on DetailSheetPdfUrl being non-empty; IsDetailSheetActive is
                // not read here.
                if (string.IsNullOrEmpty(DetailSheetPdfUrl))
                    return false;

                return true;
            }
        }

        [JsonIgnore]
        public string Filter => EventDisplayName ?? "";

        [JsonIgnore]
        public string EventNameWithSuspension
        {
            get
            {
                // EventDisplayName must not be null here. The text before the first '(' is kept,
                // then a line break and "(Suspended)". For example, "Open (Suspended)" gives "Open
                // " and "(Suspended)" on two lines, and the space before the bracket is kept.
                if (EventDisplayName.Contains("Suspended"))
                    return EventDisplayName.Split('(')[0] + Environment.NewLine + "(Suspended)";
                return EventDisplayName;
            }
        }

        [JsonIgnore]
        public int MaxLines
        {
            get
            {
                // Two lines when the name is suspended, which matches the line break added by
                // EventNameWithSuspension, or when it is longer than 20 characters. A 21-character
                // name therefore gets 2 lines and a 20-character name gets 1.
                if (EventDisplayName.Contains("Suspended") || EventDisplayName.Length > 20)
                    return 2;
                else
                    return 1;

            }
        }
    }
}
