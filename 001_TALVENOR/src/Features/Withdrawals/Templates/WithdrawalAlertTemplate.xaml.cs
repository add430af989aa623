/*
 * Popup page that closes itself with an animated pop from the popup navigation stack when its
 * alert is tapped, the back button is pressed or the background is clicked.
 */
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Withdrawals.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawalAlertTemplate : Rg.Plugins.Popup.Pages.PopupPage
    {
        public WithdrawalAlertTemplate()
        {
            InitializeComponent();
        }

        private void OnAlertGestureRecognizerTapped(object sender, EventArgs e)
        {
            ClosePopup();
        }

        protected override bool OnBackButtonPressed()
        {
            ClosePopup();
            // Returning true marks the back press as handled, so only this popup closes.
            return true;
        }

        private async void ClosePopup()
        {
            await PopupNavigation.Instance.PopAsync(animate: true);
        }

        protected override bool OnBackgroundClicked()
        {
            ClosePopup();
            // Returning false stops the popup library from removing the page a second time after
            // ClosePopup already popped it.
            return false;
        }
    }
}
