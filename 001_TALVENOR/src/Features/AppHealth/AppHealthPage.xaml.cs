/*
 * Shows a start-up gate page that either blocks the app for maintenance, demands a forced update,
 * offers an optional update, or passes straight through. On appearing, the page takes the
 * maintenance and update statuses from the constructor, or fetches whichever one is still null
 * from the health service. It then shows the labels, button or grid for the first condition that
 * applies. If nothing ends up visible, it runs the continue handler itself. That handler returns
 * to the login page or pops this page, depending on a stored backgrounded time.
 */
using System;
using TALVENOR.Features.Config;
using TALVENOR.Framework;
using TALVENOR.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TALVENOR.Features.AppHealth

{
    public partial class AppHealthPage : ContentBasePage
    {
        private readonly IAppHealthService _healthService;
        /// <summary>
        /// These two statuses stay null unless the second constructor supplies them; a null status
        /// makes IntializePage fetch it from the health service.
        /// </summary>
        private MaintenanceStatus _maintenanceStatus;
        private AppHealthStatus _appHealthStatus;

        public AppHealthPage()
        {
            InitializeComponent();
            _healthService = ServiceLocator.Instance.Resolve<IAppHealthService>();
        }

        public AppHealthPage(MaintenanceStatus maintenanceStatus, AppHealthStatus status) : this()
        {
            _maintenanceStatus = maintenanceStatus;
            _appHealthStatus = status;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await IntializePage();

            // Each branch in IntializePage returns after making its own controls visible, so all
            // four being hidden means no check applied (or a check threw), and the page dismisses
            // itself.
            if (!TitleLabel.IsVisible && !MessageLabel.IsVisible && !UpdateAlertAction1Btn.IsVisible && !UpdateGrid.IsVisible)
            {
                OnContinueButtonClicked(null, null);
            }

            PZTelemetryService.SetName("AppHealth", "AppHealth");
            await PZTelemetryService.SendAuditInfo("AppHealth", Features.Audit.ActionType.PageLoad, Features.Audit.LogType.Message, 0);
        }
        private async System.Threading.Tasks.Task IntializePage()
        {
            ActivityStatusGridName.IsBusy = true;

            try
            {
                if (_maintenanceStatus == null)
                {
                    _maintenanceStatus = await _healthService.CheckMaintenanceStatus();
                }

                // Maintenance takes priority: when it is active, no update check is made and no
                // update button is shown, which leaves the user with no way to continue.
                if (_maintenanceStatus != null && _maintenanceStatus.Status)
                {
                    TitleLabel.Text = Localization.Resources.MaintenanceTitle;
                    MessageLabel.Text = Localization.Resources.UnderMaintenanceMsg;
                    TitleLabel.IsVisible = MessageLabel.IsVisible = true;
                    return;
                }
                var platform = DeviceInfo.Platform.ToString();
                var appVersion = VersionTracking.CurrentVersion;

                if (_appHealthStatus == null)
                {
                    _appHealthStatus = await _healthService.CheckForUpdates(platform, appVersion);
                }

                if (_appHealthStatus != null)
                {
                    // A forced update shows only the update button, so the user cannot continue.
                    if (_appHealthStatus.IsForcedUpdate)
                    {
                        TitleLabel.Text = Localization.Resources.ForcedUpdateTitle;
                        MessageLabel.Text = Localization.Resources.ForcedUpdateMsg;
                        TitleLabel.IsVisible = MessageLabel.IsVisible = true;
                        UpdateAlertAction1Btn.IsVisible = true;
                        return;
                    }
                    else if (_appHealthStatus.IsUpdateForApp && (string.Compare(AppConfigStore.VersionForUpdate, appVersion,
                        true) != 0))
                    {
                        // The optional update shows the grid only when the stored version differs
                        // case-insensitively from the current one. For example, with a stored
                        // "1.2" and a current "1.3" it is shown, then "1.3" is saved, so the next
                        // launch of 1.3 skips it and continues automatically.
                        TitleLabel.Text = Localization.Resources.ForcedUpdateTitle;
                        MessageLabel.Text = Localization.Resources.NewVersionUpdateMsg;
                        TitleLabel.IsVisible = true;
                        MessageLabel.IsVisible = true;
                        UpdateGrid.IsVisible=true;
                        AppConfigStore.VersionForUpdate = appVersion;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only reported; the finally block still clears the busy indicator,
                // and OnAppearing then sees no visible controls and continues.
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }
        /// <summary>
        /// Picks the store link by runtime platform; on any platform other than iOS or Android the
        /// url stays empty and nothing is opened.
        /// </summary>
        private void OnUpdateButtonClicked(object sender, EventArgs e)
        {
            var url = string.Empty;

            if (Device.RuntimePlatform == Device.iOS)
            {
                url = "itms-apps://itunes.apple.com/app/id0000000000";
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                url = "market://details?id=com.example.playerzone";
            }

            if (!string.IsNullOrEmpty(url))
            {
                Launcher.OpenAsync(url);
            }
        }
        private void OnContinueButtonClicked(object sender, EventArgs e)
        {
            var backgroundedTime = AppConfigStore.BackgroundedTime;

            // With no stored time, the user goes straight to a fresh login page.
            if (!string.IsNullOrEmpty(backgroundedTime))
            {
                // Once the current time reaches the stored time, the value is cleared so this
                // branch runs only once. The session is then logged out and the login page
                // replaces the main page, on the main thread.
                if (DateTime.Now >= DateTime.Parse(backgroundedTime))
                {
                    AppConfigStore.BackgroundedTime = string.Empty;

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ServiceLocator.Instance.Resolve<Login.IAuthenticationService>().LogoutAsync();
                        Application.Current.MainPage = new Login.LoginPage();
                    });
                }
                else
                {
                    // Before that time, the page returns to where it came from. An empty
                    // navigation stack means there is nothing to pop, so the login page is set
                    // instead.
                    if (Application.Current.MainPage.Navigation.NavigationStack.Count == 0)
                        Application.Current.MainPage = new Login.LoginPage();
                    else
                    {
                        // Android pops from the navigation stack while other platforms pop a
                        // modal, so the page is expected to be pushed in the matching way.
                        if (Device.RuntimePlatform == Device.Android)
                            Application.Current.MainPage.Navigation.PopAsync();
                        else
                            Application.Current.MainPage.Navigation.PopModalAsync();
                    }
                }
            }
            else
                Application.Current.MainPage = new Login.LoginPage();
        }
    }
}
