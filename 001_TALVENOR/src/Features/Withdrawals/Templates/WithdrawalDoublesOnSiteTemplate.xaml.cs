/*
 * A reusable Xamarin.Forms view for the doubles on-site withdrawal section: its properties write
 * straight through to named XAML elements and keep no state of their own, and its three events
 * re-raise the view's tap handlers so a parent page can react. A parent fills the labels, the
 * deadline and both event lists, toggles visibility, then listens for menu, cancel and submit
 * taps.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Withdrawals.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Withdrawals.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawalDoublesOnSiteTemplate : ContentView
    {
        public WithdrawalDoublesOnSiteTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Visibility lives on MainGrid, so this getter reports the grid's current state rather
        /// than a stored flag.
        /// </summary>
        public bool IfDoubleOnSiteTournamentsAvailable
        {
            get => MainGrid.IsVisible;
            set => MainGrid.IsVisible = value;
        }

        /// <summary>
        /// Write-only: the text goes straight to the label and cannot be read back through this
        /// view.
        /// </summary>
        public string QUATEZODoublesOnSiteTournamentsCountMsg
        {
            set => QUATEZODoublesOnSiteTournamentsLabel.Text = value;
        }

        public string DeadlineDateMessage
        {
            set => EntryDoublesOnSiteDeadlineDateLbl.Text = value;
        }

        /// <summary>
        /// The getter uses an "as" cast, so it returns null when the source set on EventStack is
        /// not a List of WithdrawalEventDetail.
        /// </summary>
        public List<WithdrawalEventDetail> WithdrawalDoublesOnSiteQUATEZOEventsDetails
        {
            get => BindableLayout.GetItemsSource(EventStack) as List<WithdrawalEventDetail>;
            set => BindableLayout.SetItemsSource(EventStack, value);
        }

        public List<WithdrawalEventDetail> WithdrawalDoublesOnSiteQUATEZOQualifyChallengerEventsDetails
        {
            get => BindableLayout.GetItemsSource(QualifyEventStack) as List<WithdrawalEventDetail>;
            set => BindableLayout.SetItemsSource(QualifyEventStack, value);
        }
        public string QUATEZODoublesOnSiteQualifyChallengerTournamentsCountMsg
        {
            set => QUATEZODoublesOnSiteQualifyingChallengerLabel.Text = value;
        }

        /// <summary>
        /// The deadline is kept on the DueDoublesOnSiteLabel control; it is separate from the text
        /// set through DeadlineDateMessage.
        /// </summary>
        public DateTime DoublesOnSiteDeadlineDate
        {
            get => DueDoublesOnSiteLabel.DeadlineDateTime;
            set => DueDoublesOnSiteLabel.DeadlineDateTime = value;
        }

        /// <summary>
        /// Showing and filling the message are separate, so setting ErrorMessage alone does not
        /// make it visible.
        /// </summary>
        public bool ShowErrorMessage
        {
            set => MessageLbl.IsVisible = value;
        }

        public string ErrorMessage
        {
            set => MessageLbl.Text = value;
        }

        public event EventHandler<PageTabEventArgs> DoublesOnSiteMenuTapped;
        public event EventHandler CancelClickTapped;
        public event EventHandler SubmitClickTapped;

        /// <summary>
        /// The original sender is passed on, not this view, and nothing is raised when no handler
        /// is attached.
        /// </summary>
        private void OnItemTapped(object sender, PageTabEventArgs e)
        {
            DoublesOnSiteMenuTapped?.Invoke(sender, e);
        }

        private void OnCancelClickTapped(object sender, EventArgs e)
        {
            CancelClickTapped?.Invoke(sender, e);
        }

        private void OnSubmitClickTapped(object sender, EventArgs e)
        {
            SubmitClickTapped?.Invoke(sender, e);
        }
    }
}
