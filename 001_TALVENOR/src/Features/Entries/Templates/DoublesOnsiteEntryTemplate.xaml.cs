/*
 * Xamarin.Forms view for doubles on-site entry data that keeps no state of its own: every property
 * reads from or writes to a named control from the XAML. Its private handlers pass taps on those
 * controls on as public events, so a host page can subscribe and react while this view only
 * forwards them.
 */
using TALVENOR.Features.Entries.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace TALVENOR.Features.Entries.Templates
{
    public partial class DoublesOnsiteEntryTemplate : ContentView
    {
        /// <summary>
        /// Each event passes on the original sender and event args unchanged; the null-conditional
        /// invoke means a tap with no subscriber is ignored.
        /// </summary>
        public event EventHandler BtnCancelTapped;
        public event EventHandler BtnSubmitTapped;
        public event EventHandler FilterControlChoiceSelectedTapped;
        public event EventHandler FilterControlEventSelectedTapped;
        public event EventHandler FilterControlWithSelectedTapped;
        public event EventHandler PartnerSearchTapped;
        public event EventHandler PartnerSearchClearTapped;

        public DoublesOnsiteEntryTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only, with one flag showing or hiding all seven controls together, so the buttons,
        /// lists, labels and deadline text cannot be toggled separately here.
        /// </summary>
        public bool IsDoublesOnsiteData
        {
            set
            {
                btnCancel.IsVisible = btnSubmit.IsVisible = stackDoublesOnSiteData.IsVisible = stackDoublesOnSiteQUATEZOData.IsVisible = DueDoublesOnSiteLabel.IsVisible = QUATEZODoublesOnSiteTournamentsLabel.IsVisible = EntryDoublesOnSiteDeadlineDate.IsVisible = value;
            }
        }

        public HtmlWebViewSource DoublesOnsiteDescriptionHtml
        {
            get => DoublesOnsiteWebview.Source as HtmlWebViewSource;
            set
            {
                DoublesOnsiteWebview.Source = value;
                // An Html that is null or empty collapses the web view to height 0; any other
                // content gets a fixed height of 100, however long the markup is.
                DoublesOnsiteWebview.HeightRequest = string.IsNullOrEmpty(value.Html) ? 0 : 100;
            }
        }

        public string DeadlineDateMessage
        {
            get => EntryDoublesOnSiteDeadlineDate.Text;
            set => EntryDoublesOnSiteDeadlineDate.Text = value;
        }

        public DateTime DoublesOnSiteDeadlineDate
        {
            // The deadline lives only on the label's DeadlineDateTime, so reading it returns
            // whatever the label currently holds.
            get => DueDoublesOnSiteLabel.DeadlineDateTime;
            set => DueDoublesOnSiteLabel.DeadlineDateTime = value;
        }

        public string QUATEZODoublesOnSiteTournamentsCountMsg
        {
            get => QUATEZODoublesOnSiteTournamentsLabel.Text;
            set => QUATEZODoublesOnSiteTournamentsLabel.Text = value;
        }

        public List<EntryDetail> EntryDoublesOnSiteQUATEZOEventsDetails
        {
            // The list is held as the layout's items source, which these properties set as a List;
            // the as-cast gives null if nothing has been assigned yet.
            get => BindableLayout.GetItemsSource(stackDoublesOnSiteData) as List<EntryDetail>;
            set => BindableLayout.SetItemsSource(stackDoublesOnSiteData, value);
        }

        public List<EntryDetail> EntryDoublesOnSiteQUATEZOQualifyChallengerEventsDetails
        {
            get => BindableLayout.GetItemsSource(stackDoublesOnSiteQUATEZOData) as List<EntryDetail>;
            set => BindableLayout.SetItemsSource(stackDoublesOnSiteQUATEZOData, value);
        }

        /// <summary>
        /// The private handlers are not called from this class, so they are wired by name to
        /// controls in the XAML.
        /// </summary>
        private void btnCancel_Clicked(object sender, EventArgs e)
        {
            BtnCancelTapped?.Invoke(sender, e);
        }

        private void btnSubmit_Clicked(object sender, EventArgs e)
        {
            BtnSubmitTapped?.Invoke(sender, e);
        }

        private void EntryFrame_FilterControlChoiceSelectedTapped(object sender, EventArgs e)
        {
            FilterControlChoiceSelectedTapped?.Invoke(sender, e);
        }

        private void EntryFrame_FilterControlEventSelectedTapped(object sender, EventArgs e)
        {
            FilterControlEventSelectedTapped?.Invoke(sender, e);
        }

        private void EntryFrame_FilterControlWithTapped(object sender, EventArgs e)
        {
            FilterControlWithSelectedTapped?.Invoke(sender, e);
        }

        private void EntryFrame_PartnerSearhClearTapped(object sender, EventArgs e)
        {
            PartnerSearchClearTapped?.Invoke(sender, e);
        }

        private void EntryFrame_PartnerSearhTapped(object sender, EventArgs e)
        {
            PartnerSearchTapped?.Invoke(sender, e);
        }
    }
}
