/*
 * Shows a live countdown to a deadline on a label. Setting DeadlineDateTime runs
 * OnDateTimeChanged, which reads the value as New York wall-clock time, converts it to device
 * local time and passes the remaining ticks to TimerStart. TimerStart picks format strings from
 * DisplayLabel and starts a one-second timer. Each tick lowers a captured seconds count on the
 * main thread and formats Text by size. At zero it shows the completed text, stops the timer and
 * clears IsDeadlineNotCompleted. DisplayLabel should therefore be set before DeadlineDateTime.
 */
using TALVENOR.Features.Localization;
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public class CustomDeadLineLabel : Label
    {
        /// <summary>
        /// Thresholds are in seconds (one day, one hour, one minute), compared against the
        /// remaining seconds.
        /// </summary>
        private const int Hour24 = 86400;
        private const int HourOne = 3600;
        private const int MinuteOne = 60;
        /// <summary>
        /// Chosen in TimerStart from DisplayLabel at the start of each countdown.
        /// </summary>
        private string Hour24String;
        private string HourOneString;
        private string MinutesSecondString;
        private string SecondString;
        /// <summary>
        /// Only one timer is kept, and TimerStart stops the previous one before replacing it.
        /// </summary>
        System.Timers.Timer _timer;

        public CustomDeadLineLabel()
        {

        }

        public System.DateTime DeadlineDateTime
        {
            get { return (System.DateTime)GetValue(DeadlineDateTimeProperty); }
            set { SetValue(DeadlineDateTimeProperty, value); }
        }

        public string DisplayLabel
        {
            get { return (string)GetValue(DisplayLabelProperty); }
            set { SetValue(DisplayLabelProperty, value); }
        }

        public bool IsDeadlineNotCompleted
        {
            get { return (bool)base.GetValue(IsDeadlineNotCompletedProperty); }
            set { SetValue(IsDeadlineNotCompletedProperty, value); }
        }

        /// <summary>
        /// Setting this property runs OnDateTimeChanged, which restarts the countdown.
        /// </summary>
        public static readonly BindableProperty DeadlineDateTimeProperty = BindableProperty.Create("DeadlineDateTime", typeof(System.DateTime), typeof(CustomDeadLineLabel), null, BindingMode.TwoWay, null, OnDateTimeChanged);
        public static readonly BindableProperty DisplayLabelProperty = BindableProperty.Create("DisplayLabel", typeof(string), typeof(CustomDeadLineLabel), string.Empty, BindingMode.TwoWay);
        /// <summary>
        /// Starts true and is set to false once the countdown reaches zero.
        /// </summary>
        public static readonly BindableProperty IsDeadlineNotCompletedProperty = BindableProperty.Create("IsDeadlineNotCompleted", typeof(bool), typeof(CustomDeadLineLabel), true, BindingMode.TwoWay);

        private static void OnDateTimeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue == oldValue && newValue != null)
            {
                return;
            }

            var deadLineLabel = (CustomDeadLineLabel)bindable;

            var dataDateTime = System.DateTime.Now;
            // The ticks are rewrapped with Unspecified kind so the conversion treats them as New
            // York wall-clock time, whatever Kind the bound value had.
            var eventUtcDateTime = System.TimeZoneInfo.ConvertTimeToUtc(new System.DateTime(((System.DateTime)newValue).Ticks, System.DateTimeKind.Unspecified), System.TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
            var localEventDateTime = eventUtcDateTime.ToLocalTime();

            // This is negative if the deadline has passed; a deadline 90 minutes ahead gives
            // 54,000,000,000 ticks (5400 s).
            long diff = localEventDateTime.Ticks - dataDateTime.Ticks;

            deadLineLabel.TimerStart(diff);
        }

        private void TimerStop()
        {
            // The null check lets this run harmlessly before the first start or after completion.
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
        }

        private void TimerStart(long tickDiff)
        {
            // This is an exact, case-sensitive match, so any other value, including the empty
            // default, uses the Entry texts.
            if(string.Compare(DisplayLabel, "Withdrawal") == 0)
            {
                Hour24String = Features.Localization.Resources.Hour24StringWithdrawalText;
                HourOneString = Features.Localization.Resources.HourOneStringWithdrawalText;
                MinutesSecondString = Features.Localization.Resources.MinutesSecondStringWithdrawalText;
                SecondString = Features.Localization.Resources.SecondStringWithdrawalText;
            }
            else
            {
                Hour24String = Features.Localization.Resources.Hour24StringEntryText;
                HourOneString = Features.Localization.Resources.HourOneStringEntryText;
                MinutesSecondString = Features.Localization.Resources.MinutesSecondStringEntryText;
                SecondString = Features.Localization.Resources.SecondStringWithdrawalText;
            }
            // Stopping the old timer first keeps two Elapsed handlers from updating the same
            // label.
            TimerStop();

            _timer = new System.Timers.Timer(1000);

            // The lambda captures totalSec, so every tick lowers this one local count.
            double totalSec = System.TimeSpan.FromTicks(tickDiff).TotalSeconds;

            _timer.Elapsed += (object sender, System.Timers.ElapsedEventArgs e) => {

                // Elapsed fires off the UI thread, so Text and the bindable property are changed
                // only inside this main-thread callback.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The first decrement comes one second after start, so no text is shown until
                    // then.
                    totalSec -= 1;
                    var ts = System.TimeSpan.FromSeconds(totalSec);

                    // A deadline already past gives a negative count and completes on the first
                    // tick.
                    if (totalSec <= 0)
                    {
                        Text = Features.Localization.Resources.DeadlineCompletedText;
                        TimerStop();
                        IsDeadlineNotCompleted = false;

                        return;
                    }

                    // For example, 5400 s becomes 5399 after the decrement; that is not above
                    // 86400 but is above 3600, so HourOneString gets ts.Hours 1 and ts.Minutes 29.
                    if (totalSec > Hour24)
                    {
                        Text = string.Format(Hour24String, ts.Days);
                        return;
                    }
                    if (totalSec > HourOne)
                    {
                        Text = string.Format(HourOneString, ts.Hours, ts.Minutes);
                        return;
                    }
                    if (totalSec > MinuteOne)
                    {
                        Text = string.Format(MinutesSecondString, ts.Minutes, ts.Seconds);
                        return;
                    }
                    // Counts between 0 and 60 show seconds only.
                    if (totalSec > 0)
                    {
                        Text = string.Format(SecondString, ts.Seconds);
                    }
                });
            };

            _timer.Start();
        }
    }
}
