/*
 * Models one event inside an activity response, combining fields read from JSON with UI state and
 * navigation commands for a Xamarin.Forms page. The display name setter reshapes suspended names
 * onto two lines, and MaxLines follows that. Button visibility, HasDouble, MatchTypeTab and
 * EventDate are not in the JSON and must be assigned by whoever builds the list. The commands pass
 * DeadlineDate or WithdrawalDeadlineDate, together with MatchTypeTab, to the entry or withdrawal
 * page.
 */
using TALVENOR.Converters;
using System;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using TALVENOR.Features.Entries;
using TALVENOR.Features.Withdrawals;

namespace TALVENOR.Features.Activity.Models
{
    public class Event
    {
        [JsonPropertyName("EventYear")]
        public short EventYear { get; set; }

        [JsonPropertyName("EventId")]
        public short EventId { get; set; }

        [JsonPropertyName("EventName")]
        public string EventName { get; set; }

        string eventDisplayName;
        [JsonPropertyName("EventDisplayName")]
        public string EventDisplayName
        {
            get => eventDisplayName;
            set
            {
                // Keeps the text before the first "(" and moves "(Suspended)" to its own line, so
                // "Open (Suspended)" becomes "Open ", a newline, then "(Suspended)".
                if (value.Contains("Suspended"))
                    eventDisplayName = string.Concat(value.Split('(')[0], System.Environment.NewLine, "(Suspended)");
                else
                    eventDisplayName = value;
            }
        }

        [JsonPropertyName("MainDrawEventType")]
        public string EventType { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("DeadlineDate")]
        public DateTime? DeadlineDate { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("WithdrawalDeadlineDate")]
        public DateTime? WithdrawalDeadlineDate { get; set; }

        [JsonPropertyName("Activity")]
        public IEnumerable<EntryActivity> EntryActivities { get; set; }

        [JsonPropertyName("EventCountryCode")]
        public string EventCountryCode { get; set; }

        [JsonIgnore]
        public string EventTypeImage => DisplayConfiguration.GetColoredEventTypeImg(EventType);

        [JsonIgnore]
        public DateTime? EventDate { get; set; }

        /// <summary>
        /// Falls back to "missing" when no code is set; otherwise the code is lower-cased, so "FRA"
        /// gives "fra".
        /// </summary>
        [JsonIgnore]
        public string EventCountryFlagResourceId => string.IsNullOrEmpty(EventCountryCode) ? "missing" : EventCountryCode.ToLower();

        [JsonIgnore]
        public bool HasFlag => !string.IsNullOrEmpty(EventCountryCode);

        /// <summary>
        /// A null deadline still yields the "Entry Deadline: " prefix with nothing after it.
        /// </summary>
        [JsonIgnore]
        public string DeadlineDateDisplay => string.Concat("Entry Deadline: ", DeadlineDate?.ToString("dd MMM"));

        [JsonIgnore]
        public bool IsEnterModifyButtonVisible { get; set; }

        [JsonIgnore]
        public bool IsWithdrawalButtonVisible { get; set; }

        [JsonIgnore]
        public bool HasDouble { get; set; }

        [JsonIgnore]
        public int MatchTypeTab { get; set; }

        public int MaxLines => EventDisplayName.Contains("Suspended") ? 2 : 1;

        /// <summary>
        /// Each read builds a new Command; DeadlineDate.ToString() on a null value passes an empty
        /// string.
        /// </summary>
        [JsonIgnore]
        public ICommand EnterModifySelectedCommand => new Command(async () =>
        {
            await Xamarin.Forms.Shell.Current.Navigation.PushAsync(new EntriesPage(DeadlineDate.ToString(), MatchTypeTab));
        });

        [JsonIgnore]
        public ICommand WithdrawalSelectedCommand => new Command(async () =>
        {
            // Without a withdrawal deadline the command does nothing.
            if (WithdrawalDeadlineDate.HasValue)
                await Xamarin.Forms.Shell.Current.Navigation.PushAsync(new WithdrawalPage(MatchTypeTab, WithdrawalDeadlineDate.Value));
        });
    }
}
