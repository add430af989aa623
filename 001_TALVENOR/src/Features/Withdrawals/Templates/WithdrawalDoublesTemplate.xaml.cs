/*
 * Wraps the doubles withdrawal section as a view whose public properties forward straight to three
 * named child elements: a filter control, a withdrawal summary and an error label. Callers push
 * data in through these properties, most of them write-only, so the view keeps no state apart from
 * those elements. User actions flow the other way, with private handlers re-raising child events
 * as this view's public events.
 */
using TALVENOR.Controls;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TALVENOR.Features.Withdrawals.Models;

namespace TALVENOR.Features.Withdrawals.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawalDoublesTemplate : ContentView
    {
        /// <summary>
        /// Each event is raised with null-conditional invocation, so raising it does nothing while
        /// nobody has subscribed.
        /// </summary>
        public event EventHandler<PageTabEventArgs> DoublesMenuTapped;
        public event EventHandler<FilterItemArgs> FilterControlDeadlineDateSelectedTapped;
        public event EventHandler CancelClickTapped;
        public event EventHandler SubmitClickTapped;
        public event EventHandler OnTournamentNameTapped;
        public event EventHandler OnDeadlineDateapped;

        public WithdrawalDoublesTemplate()
        {
            // Builds the XAML tree and assigns the named elements that every property below
            // dereferences, so properties are usable only after this call.
            InitializeComponent();
        }

        /// <summary>
        /// Write-only: the title is kept on the filter control and cannot be read back through this
        /// view.
        /// </summary>
        public string FilterPopupTitle { set => DoubleFilterControl.Title = value; }

        public FilterControl filterControl
        {
            // Exposes the inner filter control itself, so callers can reach members that this view
            // does not forward.
            get => DoubleFilterControl;
            set => DoubleFilterControl = value;
        }

        public bool IfDoubleTournamentsAvailable
        {
            // One flag drives both the summary and the filter: true shows both and false hides
            // both, so their visibility matches after this setter runs.
            set => DoublesWithdrawalSummary.IsVisible = DoubleFilterControl.IsVisible = value;
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> QuatezoDoublesFilterEventsItems
        {
            get => DoubleFilterControl.ItemsSource;
            set => DoubleFilterControl.ItemsSource = value;
        }

        public QUATEZOCheckMenuItem DoublesFilterSelectedItem
        {
            get => DoubleFilterControl.SelectedItem;
            set => DoubleFilterControl.SelectedItem = value;
        }

        public DateTime DoublesDeadlineDate
        {
            // Reads and writes both go to the summary, so the value returned is whatever the
            // summary currently holds.
            get => DoublesWithdrawalSummary.DeadlineDate;
            set => DoublesWithdrawalSummary.DeadlineDate = value;
        }

        public string DeadlineDateMessage { set => DoublesWithdrawalSummary.DeadlineDateMessage = value; }

        public string QUATEZODoublesTournamentsCountMsg { set => DoublesWithdrawalSummary.QUATEZOTournamentsCountMsg = value; }

        public string QUATEZODoublesQualifyChallengerTournamentsCountMsg { set => DoublesWithdrawalSummary.QUATEZOQualifyChallengerTournamentsCountMsg = value; }

        public List<WithdrawalEventDetail> WithdrawalDoublesQUATEZOQualifyChallengerEventsDetails
        {
            get => DoublesWithdrawalSummary.QUATEZOQualifyChallengerEventsDetails;
            set => DoublesWithdrawalSummary.QUATEZOQualifyChallengerEventsDetails = value;
        }

        public List<WithdrawalEventDetail> WithdrawalDoublesQUATEZOEventsDetails
        {
            get => DoublesWithdrawalSummary.QUATEZOEventsDetails;
            set => DoublesWithdrawalSummary.QUATEZOEventsDetails = value;
        }

        public string ErrorMessage { set => ErrorMessageLbl.Text = value; }

        /// <summary>
        /// Text and visibility are set separately, so assigning ErrorMessage alone does not show
        /// the label.
        /// </summary>
        public bool ShowErrorMessage { set => ErrorMessageLbl.IsVisible = value; }

        public bool IsChallengerHeaderVisible { set => DoublesWithdrawalSummary.IsChallengerHeaderVisible = value; }

        public string WithdrawaleNote { set => DoublesWithdrawalSummary.WithdrawaleNote = value; }

        /// <summary>
        /// Sender and arguments pass through unchanged, so subscribers receive the original sender
        /// rather than this view.
        /// </summary>
        void OnItemTapped(object sender, PageTabEventArgs e) => DoublesMenuTapped?.Invoke(sender, e);

        void OnFilterControlDeadlineDateSelectedTapped(object sender, FilterItemArgs e) => FilterControlDeadlineDateSelectedTapped?.Invoke(sender, e);

        void OnCancelClickTapped(object sender, EventArgs e) => CancelClickTapped?.Invoke(sender, e);
        void OnSubmitClickTapped(object sender, EventArgs e) => SubmitClickTapped?.Invoke(sender, e);

        void FilterControl_OnTournamentNameTapped(object sender, EventArgs e) => OnTournamentNameTapped?.Invoke(sender, e);

        void FilterControl_OnDeadlineDateapped(object sender, EventArgs e) => OnDeadlineDateapped?.Invoke(sender, e);
    };
}
