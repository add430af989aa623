/*
 * A reusable Xamarin.Forms view for a withdrawal summary, whose values and commands come in
 * through bindable properties that a page or view model binds or sets. The view's XAML layout
 * reads those properties: filter popup settings, a deadline, and two groups each made of a count
 * message, an event detail list and a withdraw command. Two write-only properties skip binding and
 * set text and visibility directly on named elements of the layout. Cancel and submit taps go to a
 * subscribed event handler when one exists, and to the matching bound command otherwise.
 */
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawalSummaryControl : ContentView
    {
        /// <summary>
        /// Raised instead of CancelClickCommand when subscribed; handlers get the tapped element as
        /// sender, not this control.
        /// </summary>
        public event EventHandler CancelClickTapped;
        /// <summary>
        /// Counterpart of CancelClickTapped for the submit tap; while any handler is attached,
        /// SubmitClickCommand is not run.
        /// </summary>
        public event EventHandler SubmitClickTapped;

        /// <summary>
        /// Every bindable property below is registered once for the type, and the property wrappers
        /// further down only read and write the store through GetValue and SetValue.
        /// </summary>
        public static readonly BindableProperty FilterControlSelectedCommandProperty =
            BindableProperty.Create(propertyName: nameof(FilterControlSelectedCommand), returnType: typeof(ICommand), declaringType: typeof(WithdrawalSummaryControl), defaultValue: default(ICommand));

        public static readonly BindableProperty FilterSelectedItemProperty =
            BindableProperty.Create(propertyName: nameof(FilterSelectedItem), returnType: typeof(QUATEZOCheckMenuItem), declaringType: typeof(WithdrawalSummaryControl), defaultValue: default(QUATEZOCheckMenuItem));

        /// <summary>
        /// Defaults to null, so the filter list shows nothing until a collection is bound or
        /// assigned.
        /// </summary>
        public static readonly BindableProperty QUATEZOFilterEventsItemsProperty =
            BindableProperty.Create(propertyName: nameof(QUATEZOFilterEventsItems), returnType: typeof(ObservableRangeCollection<QUATEZOCheckMenuItem>), declaringType: typeof(WithdrawalSummaryControl), defaultValue: default(ObservableRangeCollection<QUATEZOCheckMenuItem>));

        /// <summary>
        /// String properties default to an empty string rather than null, so text bindings start
        /// out blank.
        /// </summary>
        public static readonly BindableProperty FilterPopupTitleProperty =
            BindableProperty.Create(propertyName: nameof(FilterPopupTitle), returnType: typeof(string), declaringType: typeof(WithdrawalSummaryControl), defaultValue: string.Empty);

        /// <summary>
        /// Zero until set; the int default also keeps the unboxing cast in the FilterPopupHeight
        /// getter from meeting null.
        /// </summary>
        public static readonly BindableProperty FilterPopupHeightProperty =
            BindableProperty.Create(propertyName: nameof(FilterPopupHeight), returnType: typeof(int), declaringType: typeof(WithdrawalSummaryControl), defaultValue: 0);

        public static readonly BindableProperty DeadlineDateMessageProperty =
            BindableProperty.Create(propertyName: nameof(DeadlineDateMessage), returnType: typeof(string), declaringType: typeof(WithdrawalSummaryControl), defaultValue: string.Empty);

        /// <summary>
        /// DateTime.Now is evaluated once, when this static field is initialized, so every instance
        /// shares that same default moment rather than its own creation time.
        /// </summary>
        public static readonly BindableProperty DeadlineDateProperty =
            BindableProperty.Create(propertyName: nameof(DeadlineDate), returnType: typeof(DateTime), declaringType: typeof(WithdrawalSummaryControl), defaultValue: DateTime.Now);

        public static readonly BindableProperty QUATEZOTournamentsCountMsgProperty =
            BindableProperty.Create(propertyName: nameof(QUATEZOTournamentsCountMsg), returnType: typeof(string), declaringType: typeof(WithdrawalSummaryControl), defaultValue: string.Empty);

        /// <summary>
        /// A plain List gives no change notifications, so a bound list refreshes only when a new
        /// list is assigned.
        /// </summary>
        public static readonly BindableProperty QUATEZOEventsDetailsProperty =
            BindableProperty.Create(propertyName: nameof(QUATEZOEventsDetails), returnType: typeof(List<WithdrawalEventDetail>), declaringType: typeof(WithdrawalSummaryControl), defaultValue: default(List<WithdrawalEventDetail>));

        public static readonly BindableProperty QUATEZOWithdrawCommandProperty =
            BindableProperty.Create(propertyName: nameof(QUATEZOWithdrawCommand), returnType: typeof(ICommand), declaringType: typeof(WithdrawalSummaryControl), defaultValue: default(ICommand));

        public static readonly BindableProperty QUATEZOQualifyChallengerTournamentsCountMsgProperty =
            BindableProperty.Create(propertyName: nameof(QUATEZOQualifyChallengerTournamentsCountMsg), returnType: typeof(string), declaringType: typeof(WithdrawalSummaryControl), defaultValue: string.Empty);

        public static readonly BindableProperty QUATEZOQualifyChallengerEventsDetailsProperty =
            BindableProperty.Create(propertyName: nameof(QUATEZOQualifyChallengerEventsDetails), returnType: typeof(List<WithdrawalEventDetail>), declaringType: typeof(WithdrawalSummaryControl), defaultValue: default(List<WithdrawalEventDetail>));

        public static readonly BindableProperty QUATEZOQualifyChallengerWithdrawCommandProperty =
            BindableProperty.Create(propertyName: nameof(QUATEZOQualifyChallengerWithdrawCommand), returnType: typeof(ICommand), declaringType: typeof(WithdrawalSummaryControl), defaultValue: default(ICommand));


        /// <summary>
        /// Used only when no CancelClickTapped handler is attached.
        /// </summary>
        public static readonly BindableProperty CancelClickCommandProperty =
            BindableProperty.Create(propertyName: nameof(CancelClickCommand), returnType: typeof(ICommand), declaringType: typeof(WithdrawalSummaryControl), defaultValue: default(ICommand));

        public static readonly BindableProperty SubmitClickCommandProperty =
            BindableProperty.Create(propertyName: nameof(SubmitClickCommand), returnType: typeof(ICommand), declaringType: typeof(WithdrawalSummaryControl), defaultValue: default(ICommand));

        /// <summary>
        /// InitializeComponent builds the view from its XAML, which creates the named elements that
        /// the write-only setters write to.
        /// </summary>
        public WithdrawalSummaryControl()
        {
            InitializeComponent();
        }

        public ICommand FilterControlSelectedCommand
        {
            get { return (ICommand)GetValue(FilterControlSelectedCommandProperty); }
            set { SetValue(FilterControlSelectedCommandProperty, value); }
        }
        public QUATEZOCheckMenuItem FilterSelectedItem
        {
            get { return (QUATEZOCheckMenuItem)GetValue(FilterSelectedItemProperty); }
            set { SetValue(FilterSelectedItemProperty, value); }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> QUATEZOFilterEventsItems
        {
            get { return (ObservableRangeCollection<QUATEZOCheckMenuItem>)GetValue(QUATEZOFilterEventsItemsProperty); }
            set { SetValue(QUATEZOFilterEventsItemsProperty, value); }
        }

        public string FilterPopupTitle
        {
            get { return (string)GetValue(FilterPopupTitleProperty); }
            set { SetValue(FilterPopupTitleProperty, value); }
        }

        /// <summary>
        /// Returns 0 unless a height has been assigned.
        /// </summary>
        public int FilterPopupHeight
        {
            get { return (int)GetValue(FilterPopupHeightProperty); }
            set { SetValue(FilterPopupHeightProperty, value); }
        }

        public string DeadlineDateMessage
        {
            get { return (string)GetValue(DeadlineDateMessageProperty); }
            set { SetValue(DeadlineDateMessageProperty, value); }
        }

        /// <summary>
        /// Reads the shared default captured at type initialization until a date is assigned.
        /// </summary>
        public DateTime DeadlineDate
        {
            get { return (DateTime)GetValue(DeadlineDateProperty); }
            set { SetValue(DeadlineDateProperty, value); }
        }

        public string QUATEZOTournamentsCountMsg
        {
            get { return (string)GetValue(QUATEZOTournamentsCountMsgProperty); }
            set { SetValue(QUATEZOTournamentsCountMsgProperty, value); }
        }

        /// <summary>
        /// Assigning the same list instance again after editing it in place does not count as a new
        /// value.
        /// </summary>
        public List<WithdrawalEventDetail> QUATEZOEventsDetails
        {
            get { return (List<WithdrawalEventDetail>)GetValue(QUATEZOEventsDetailsProperty); }
            set { SetValue(QUATEZOEventsDetailsProperty, value); }
        }

        public ICommand QUATEZOWithdrawCommand
        {
            get { return (ICommand)GetValue(QUATEZOWithdrawCommandProperty); }
            set { SetValue(QUATEZOWithdrawCommandProperty, value); }
        }

        public string QUATEZOQualifyChallengerTournamentsCountMsg
        {
            get { return (string)GetValue(QUATEZOQualifyChallengerTournamentsCountMsgProperty); }
            set { SetValue(QUATEZOQualifyChallengerTournamentsCountMsgProperty, value); }
        }

        /// <summary>
        /// Like QUATEZOEventsDetails, this feeds the row-6 list and refreshes only on reassignment,
        /// not on in-place edits.
        /// </summary>
        public List<WithdrawalEventDetail> QUATEZOQualifyChallengerEventsDetails
        {
            get { return (List<WithdrawalEventDetail>)GetValue(QUATEZOQualifyChallengerEventsDetailsProperty); }
            set { SetValue(QUATEZOQualifyChallengerEventsDetailsProperty, value); }
        }

        /// <summary>
        /// Bound only as a value here; nothing in this class executes it.
        /// </summary>
        public ICommand QUATEZOQualifyChallengerWithdrawCommand
        {
            get { return (ICommand)GetValue(QUATEZOQualifyChallengerWithdrawCommandProperty); }
            set { SetValue(QUATEZOQualifyChallengerWithdrawCommandProperty, value); }
        }


        public ICommand CancelClickCommand
        {
            get { return (ICommand)GetValue(CancelClickCommandProperty); }
            set { SetValue(CancelClickCommandProperty, value); }
        }

        public ICommand SubmitClickCommand
        {
            get { return (ICommand)GetValue(SubmitClickCommandProperty); }
            set { SetValue(SubmitClickCommandProperty, value); }
        }

        /// <summary>
        /// Write-only and not backed by a BindableProperty, so it cannot be a binding target; each
        /// assignment sets the label's visibility immediately.
        /// </summary>
        public bool IsChallengerHeaderVisible
        {
            set { QUATEZOQualifyingChallengerLabel.IsVisible = value; }
        }

        /// <summary>
        /// Also write-only and unbindable; the string replaces the label's text as is, and null
        /// clears it.
        /// </summary>
        public string WithdrawaleNote
        {
            set
            {
                lblConfirmDetailedMsg.Text = value;
            }
        }

        /// <summary>
        /// Event handlers take precedence over the command: with a CancelClickTapped subscriber and
        /// a CancelClickCommand both present, only the subscriber runs.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            if (CancelClickTapped != null)
            {
                // Passes the original sender and arguments through unchanged.
                CancelClickTapped(sender, e);
            }
            else
            {
                // Runs with a null parameter, and does nothing when no command is set.
                CancelClickCommand?.Execute(null);
            }
        }

        /// <summary>
        /// Same routing as OnCancelClicked, for the submit tap.
        /// </summary>
        private void OnSubmitClicked(object sender, EventArgs e)
        {
            if (SubmitClickTapped != null)
            {
                SubmitClickTapped(sender, e);
            }
            else
            {
                // With neither a SubmitClickTapped subscriber nor a command, the tap has no
                // effect.
                SubmitClickCommand?.Execute(null);
            }
        }
    }
}
