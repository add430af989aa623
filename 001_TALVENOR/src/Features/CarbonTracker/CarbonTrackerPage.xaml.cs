/*
 * Shows the carbon tracker in a web view whose URL combines the configured tracker address, the
 * platform and a JWT fetched for the stored player id. The token is fetched when the page first
 * appears and again on pull-to-refresh. While no player id is stored, the page shows an
 * information message and loads nothing. Links using the custom external scheme open in the system
 * browser, and leaving the page after the stored backgrounded time logs the user out.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TALVENOR.Controls;
using TALVENOR.Features.Config;
using TALVENOR.Features.Login;
using TALVENOR.Framework;
using TALVENOR.Features.AppHealth;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Xamarin.Forms.PlatformConfiguration;

namespace TALVENOR.Features.CarbonTracker
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarbonTrackerPage : ContentBasePage
    {
        private readonly ICarbonTrackerService _carbonTrackerService;
        private readonly IAuthenticationService _authenticationService;
        /// <summary>
        /// Cached token: once it is set, later appearances skip both the fetch and the reload of
        /// the web view.
        /// </summary>
        private string _jwtToken;

        public CarbonTrackerPage()
        {
            InitializeComponent();
            this._carbonTrackerService = ServiceLocator.Instance.Resolve<ICarbonTrackerService>();
            this._authenticationService = ServiceLocator.Instance.Resolve<IAuthenticationService>();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            activityStatusGrid.IsBusy = true;
            await this.GetJWTToken();
            activityStatusGrid.IsBusy = false;

            Tracker.TrackEvent("screenView", "screenName", "CarbonTracker");
        }

        protected override async void OnDisappearing()
        {
            // Logout runs only when a backgrounded time is stored and the current local time has
            // reached it; an empty value skips the check entirely.
            string backgroundedTimeUTCString = AppConfigStore.BackgroundedTime;

            if (!string.IsNullOrEmpty(backgroundedTimeUTCString))
            {
                var backgroundedTimeUTC = DateTime.Parse(backgroundedTimeUTCString);
                if (DateTime.Now >= backgroundedTimeUTC)
                {
                    await _authenticationService.LogoutAsync();
                    Application.Current.MainPage = new AppHealthPage();
                }
            }

            base.OnDisappearing();
        }

        /// <summary>
        /// IsRefreshing is set before the fetch because GetJWTToken checks it to force a new token
        /// even when one is already cached.
        /// </summary>
        private async void OnRefreshing(object sender, EventArgs e)
        {
            RefreshView.IsRefreshing = true;
            //Get the JWT token and load the page again
            await this.GetJWTToken();
            RefreshView.IsRefreshing = false;
        }

        private void LoadCarbonTracker()
        {
            // Any platform other than iOS is reported as android.
            var mwValue = Device.RuntimePlatform == "iOS" ? "ios" : "android";
            webView.Source = $"{App.CurrentSettings.CarbonTrackerUrl}?mw={mwValue}&token={_jwtToken}";
        }

        private void webView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.StartsWith("atppzextern://"))
            {
                e.Cancel = true;
                Browser.OpenAsync(e.Url.Replace("atppzextern", "https"));
            }
        }

        private async Task GetJWTToken()
        {
            try
            {
                if (!string.IsNullOrEmpty(AppConfigStore.PlayerId))
                {
                    if (string.IsNullOrEmpty(_jwtToken) || RefreshView.IsRefreshing)
                    {
                        _jwtToken = await _carbonTrackerService.GetJWTToken(AppConfigStore.PlayerId);
                        this.LoadCarbonTracker();
                    }
                    activityStatusGrid.ShowMessage = false;
                }
                else
                {
                    activityStatusGrid.ShowMessage = true;
                    activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                    activityStatusGrid.Message = Localization.Resources.CarbonInfoMsg;
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the fetch end here, so OnAppearing and OnRefreshing still reach
                // the lines that clear their busy and refresh indicators.
                activityStatusGrid.IsBusy = false;
                activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
        }
    }
}
