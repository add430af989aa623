/*
 * A popup page that closes itself, with animation, when its alert is tapped, the back button is
 * pressed or the background is clicked.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Entries.Templates {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryAlertTemplate : PopupPage {
        public EntryAlertTemplate() {
            InitializeComponent();
        }

        void OnAlertGestureRecognizerTapped(object sender, EventArgs e) {
            ClosePopup();
        }

        protected override bool OnBackButtonPressed() {
            ClosePopup();
            // True marks the back press as handled, so only ClosePopup acts.
            return true;
        }

        async void ClosePopup() {
            await PopupNavigation.Instance.PopAsync(true);
        }

        protected override bool OnBackgroundClicked() {
            ClosePopup();
            // False keeps the plugin from closing the page again after ClosePopup.
            return false;
        }
    }
}
