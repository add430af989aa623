/*
 * Shows one cup entry and passes its cancel, submit and filter taps to the host as events, with
 * the original sender and args unchanged. The host fills it by setting DataSource, which must not
 * be null because its setter reads the entry's members directly, and changes which parts show with
 * the two write-only flags.
 */
using System;
using TALVENOR.Features.Entries.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Entries.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QUATEZOCupEntryTemplate : ContentView
    {
        public event EventHandler BtnCancelTapped;
        public event EventHandler BtnSubmitTapped;
        public event EventHandler OnFilterTapped;

        public QUATEZOCupEntryTemplate()
        {
            InitializeComponent();
        }

        private void btnCancel_Clicked(object sender, EventArgs e)
        {
           BtnCancelTapped?.Invoke(sender, e);
        }

        private void btnSubmit_Clicked(object sender, EventArgs e)
        {
            BtnSubmitTapped?.Invoke(sender, e);
        }

        public bool IsQUATEZOCupAvailable
        {
            set 
            {
                // One value shows or hides the stack and the card frame together.
                stackQuatezoCup.IsVisible = cardFrame.IsVisible = value;
            }
        }

        public EntryQUATEZOCup DataSource
        {
            get
            {
                // Returns null when the grid's context is not an EntryQUATEZOCup, such as before
                // DataSource is first set.
                return eventSummaryGrid.BindingContext as EntryQUATEZOCup;
            }
            set
            {
                eventSummaryGrid.BindingContext = value;
                labelStatus.Text = value.EntryStatusDisplay.Title.ToString();
                // A registered entry hides the entry section and locks the filter, with no arrow
                // and taps disabled.
                stackQuatezoCupEntry.IsVisible = !value.IsRegistered;

                filter.IsArrowVisible = !value.IsRegistered;
                filter.IsTapActionDisabled = value.IsRegistered;
                filter.ItemsSource = value.EntryStatusItems;
                filter.SelectedItem = value.EntryStatusDisplay;
                filter.ObjectParameter = value;
            }
        }

        public bool IsQUATEZOCupMainPage
        {
            set
            {
                // True shows the buttons, the filter and the withdrawals label and hides the plain
                // status label. False does the reverse.
                btnSubmit.IsVisible = filter.IsVisible = btnCancel.IsVisible = labelQuatezoWithdrawls.IsVisible = value;
                labelStatus.IsVisible = !value;
            }
        }

        private void filter_FilterSelectedTapped(object sender, Controls.FilterItemArgs e)
        {
            OnFilterTapped?.Invoke(sender, e);
        }
    }
}
