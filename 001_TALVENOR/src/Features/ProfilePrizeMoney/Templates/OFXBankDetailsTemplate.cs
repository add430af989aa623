/*
 * Shows bank-detail login, register and skip buttons and re-raises their clicks as public events
 * for the hosting page. HasOFXBankDetail shows or hides the whole grid. EnableOFXTripWire hides
 * Login and, on each binding-context change, lays out Register and Skip. It must be set before the
 * binding context is assigned for that layout to apply.
 */
using System;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OFXBankDetailsTemplate : ContentView
    {
        public event EventHandler OFXLoginLinkTapped;
        public event EventHandler OFXRegisterLinkTapped;
        public event EventHandler SkipButtonTapped;

        bool _enableOFXTripWire;

        public OFXBankDetailsTemplate()
        {
            InitializeComponent();
        }

        public bool HasOFXBankDetail
        {
            // Reads and writes mainGrid's visibility directly, so there is no separate flag to
            // keep in sync.
            get => mainGrid.IsVisible;
            set => mainGrid.IsVisible = value;
        }

        public bool EnableOFXTripWire
        {
            get => _enableOFXTripWire;
            set
            {
                _enableOFXTripWire = value;
                // Login sits in column 1, the same cell as SkipButton, so it is hidden while
                // the trip wire is enabled.
                LoginButton.IsVisible = !value;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (EnableOFXTripWire)
            {
                // With any other context, including null, SkipButton keeps its previous
                // visibility.
                if (BindingContext is OFXBankDetailsTemplateData templateData)
                {
                    SkipButton.IsVisible = templateData.ShowSkip;
                }

                if (!SkipButton.IsVisible)
                {
                    // Register spans both columns to fill the cell Skip leaves empty.
                    Grid.SetColumnSpan(RegisterButton, 2);
                }
                else
                {
                    Grid.SetColumn(RegisterButton, 0);
                    Grid.SetColumn(SkipButton, 1);
                }
            }
        }

        /// <summary>
        /// Passes on the original sender and args, so handlers receive the tapped button rather
        /// than this view.
        /// </summary>
        private void OFXLoginLink_Clicked(object sender, EventArgs e) 
            => OFXLoginLinkTapped?.Invoke(sender, e);

        private void OFXRegisterLink_Clicked(object sender, EventArgs e) 
            => OFXRegisterLinkTapped?.Invoke(sender, e);

        private void SkipButton_Clicked(object sender, EventArgs e)
            => SkipButtonTapped?.Invoke(sender, e);
    }
}
