/*
 * A Xamarin.Forms view that fronts a filter control and a withdrawal summary control, the named
 * children created by InitializeComponent. It exposes their state as its own properties, so a
 * parent page sets items, selection, deadline and messages here and reads them back from the
 * children. It holds no state of its own. Its private handlers re-raise the children's events to
 * outside subscribers.
 */
using System;
using TALVENOR.Controls;
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Models;
using TALVENOR.Utils;
using System.Collections.Generic;
using Xamarin.Forms;

namespace TALVENOR.Features.Withdrawals.Templates
{
    public partial class WithdrawalSinglesTemplate : ContentView
    {
        public WithdrawalSinglesTemplate()
        {
            // Must run before any property is used, because every accessor below dereferences a
            // named child control.
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// Write-only: the title is pushed into FilterControl and cannot be read back through this
        /// view.
        /// </summary>
        public String FilterPopupTitle { set => FilterControl.Title = value; }

        /// <summary>
        /// Setting this replaces the FilterControl reference itself, so every later accessor in
        /// this class works on the replacement.
        /// </summary>
        public FilterControl filterControl
        {
            get { return FilterControl; }
            set { FilterControl = value; }
        }

        public Boolean IfTournamentsAvailable
        {
            // The chained assignment gives both children the same visibility, so false hides the
            // summary and the filter together.
            set => WithdrawalSummaryControl.IsVisible = FilterControl.IsVisible = value;
        }

        /// <summary>
        /// The getter returns the filter's current collection, so edits made to it show up in the
        /// filter.
        /// </summary>
        public ObservableRangeCollection<QUATEZOCheckMenuItem> QuatezoSinglesFilterEventsItems
        {
            get => FilterControl.ItemsSource;
            set => FilterControl.ItemsSource = value;
        }

        public QUATEZOCheckMenuItem SinglesFilterSelectedItem
        {
            get => FilterControl.SelectedItem;
            set => FilterControl.SelectedItem = value;
        }
        /// <summary>
        /// The deadline lives only in the summary control; reading it back returns whatever that
        /// control currently holds.
        /// </summary>
        public DateTime SinglesDeadlineDate
        {
            get => WithdrawalSummaryControl.DeadlineDate;
            set => WithdrawalSummaryControl.DeadlineDate = value;
        }
        public string DeadlineDateMessage
        {
            set => WithdrawalSummaryControl.DeadlineDateMessage = value;
        }

        public String QUATEZOSinglesTournamentsCountMsg
        {
            set => WithdrawalSummaryControl.QUATEZOTournamentsCountMsg = value;
        }
        public String QUATEZOSinglesQualifyChallengerTournamentsCountMsg
        {
            set => WithdrawalSummaryControl.QUATEZOQualifyChallengerTournamentsCountMsg = value;
        }

        public List<WithdrawalEventDetail> WithdrawalSinglesQUATEZOQualifyChallengerEventsDetails
        {
            get => WithdrawalSummaryControl.QUATEZOQualifyChallengerEventsDetails;
            set => WithdrawalSummaryControl.QUATEZOQualifyChallengerEventsDetails = value;
        }

        public List<WithdrawalEventDetail> WithdrawalSinglesQUATEZOEventsDetails
        {
            get => WithdrawalSummaryControl.QUATEZOEventsDetails;
            set => WithdrawalSummaryControl.QUATEZOEventsDetails = value;
        }

        public String ErrorMessage { set => ErrorMessageLbl.Text = value; }
        public Boolean ShowErrorMessage { set => ErrorMessageLbl.IsVisible = value; }

        public Boolean IsChallengerHeaderVisible { set => WithdrawalSummaryControl.IsChallengerHeaderVisible = value;  }
        public String WithdrawaleNote { set => WithdrawalSummaryControl.WithdrawaleNote = value; }

        #endregion


        #region Events

        /// <summary>
        /// Each handler below passes on the child's sender rather than this view. The
        /// null-conditional call means an event with no subscribers is simply dropped.
        /// </summary>
        public  event EventHandler<PageTabEventArgs> SingleMenuTapped;
        private void OnItemTapped(object sender, PageTabEventArgs e)
        {
            SingleMenuTapped?.Invoke(sender, e);
        }

  
        public  event EventHandler<FilterItemArgs> FilterControlDeadlineDateSelectedTapped;
        private void OnFilterControlDeadlineDateSelectedTapped(object sender, FilterItemArgs e)
        {
            FilterControlDeadlineDateSelectedTapped?.Invoke(sender, e);
        }

         
        public  event EventHandler CancelClickTapped;
        public  event EventHandler SubmitClickTapped;

        /// <summary>
        /// Cancel and submit stay separate events so a parent can act differently on each.
        /// </summary>
        private void OnCancelClickTapped(object sender, EventArgs e)
        {
            CancelClickTapped?.Invoke(sender, e);
        }

        private void OnSubmitClickTapped(object sender, EventArgs e)
        {
            SubmitClickTapped?.Invoke(sender, e);
        }


        public  event EventHandler OnTournamentNameTapped;
        private void FilterControl_OnTournamentNameTapped(object sender, EventArgs e)
        {
            OnTournamentNameTapped?.Invoke(sender, e);
        }

        public  event EventHandler OnDeadlineDateapped;
        private void FilterControl_OnDeadlineDateapped(object sender, EventArgs e)
        {
            OnDeadlineDateapped?.Invoke(sender, e);
        }

        #endregion
    }
}
