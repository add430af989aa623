/*
 * Holds one event registration record as read from JSON, plus JsonIgnore properties that derive
 * display values for binding. Entry status comes from the IsRegistered bool rather than a status
 * code. The flag, image and status item logic follows the same rules as EntryDetail. EventDate is
 * a plain DateTime, while RegisteredDateTime is nullable and read through
 * NullableDateTimeConverter. No setter here raises OnPropertyChanged, so derived values show
 * changes only when a view reads them again.
 */
using TALVENOR.Converters;
using TALVENOR.Framework;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryQUATEZOCup : ObservableObject
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public int EventId { get; set; }

        [JsonPropertyName("EventDisplayName")]
        public string EventDisplayName { get; set; }

        [JsonPropertyName("EventCountryCode")]
        public string EventCountryCode { get; set; }

        [JsonPropertyName("EventType")]
        public string EventType { get; set; }

        /// <summary>
        /// There is no converter here, so a missing EventDate leaves DateTime.MinValue.
        /// </summary>
        [JsonPropertyName("EventDate")]
        public DateTime EventDate { get; set; }

        [JsonPropertyName("PlayerId")]
        public string PlayerId { get; set; }

        [JsonPropertyName("IsRegistered")]
        public bool IsRegistered { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("RegisteredDateTime")]
        public DateTime? RegisteredDateTime { get; set; }

        [JsonIgnore]
        public string EventTypeImage
        {
            get
            {
                return DisplayConfiguration.GetColoredEventTypeImg(EventType);
            }
        }

        [JsonIgnore]
        public string EventCountryFlagResourceId
        {
            get
            {
                // A null or empty code gives the "missing" resource, otherwise the lower-cased
                // code; HasFlag tests the same condition.
                if (string.IsNullOrEmpty(EventCountryCode))
                {
                    return "missing";
                }
                else
                {
                    return EventCountryCode.ToLower();
                }
            }
        }

        [JsonIgnore]
        public bool HasFlag
        {
            get
            {
                return !string.IsNullOrEmpty(EventCountryCode);
            }
        }

        [JsonIgnore]
        public QUATEZOCheckMenuItem EntryStatusDisplay
        {
            get
            {
                // Id 0 for entered and Id 1 for not entered match the items of EntryStatusItems.
                if (IsRegistered)
                {
                    return new QUATEZOCheckMenuItem() { Id = 0, Title = "Entered" };
                }
                else
                {
                    return new QUATEZOCheckMenuItem() { Id = 1, Title = "Not Entered" };
                }
            }
        }

        [JsonIgnore]
        public ObservableRangeCollection<QUATEZOCheckMenuItem> EntryStatusItems
        {
            get
            {
                // Built anew on every read, so its items are never the same instances that
                // EntryStatusDisplay returns; match them by Id or Title.
                return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem() { Id = 0, Title = "Entered" },
                new QUATEZOCheckMenuItem() { Id = 1, Title = "Not Entered" }
            };
            }
        }
    }
}
