/*
 * Boots the Xamarin.Forms app and supervises the user's session across the app lifecycle. The
 * constructor loads styles, builds the service locator, copies environment config and remote
 * global settings into static settings, and shows the app health page first. A shared stopwatch
 * measures idleness: StartTimer polls it to log out after five minutes, ResetIdleTimer zeroes it,
 * and OnSleep turns the remaining idle allowance into a stored deadline. OnResume rechecks
 * maintenance and update status and shows the health page when either requires it; otherwise it
 * logs out once the stored deadline has passed. System theme changes merge a light or dark style
 * dictionary and reapply styles.
 */
using TALVENOR.Features.AppHealth;
using TALVENOR.Features.Config;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Login;
using TALVENOR.Features.TripWire;
using TALVENOR.Framework.Logs;
using TALVENOR.Models;
using TALVENOR.Utils;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Diagnostics;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.Application;
using TALVENOR.Features.AppHealth;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net;
using System.Collections.Generic;
using System.Text.Json;
using TALVENOR.Abstractions;
using TALVENOR.Features;

namespace TALVENOR
{
    public partial class App : Application
    {
        private const int defaultTimespan = 5;
        /// <summary>
        /// Handed to ServiceLocator.Build when services are registered.
        /// </summary>
        private readonly bool UseMockServices;
        /// <summary>
        /// OnSleep records an idle deadline only while this is non-null.
        /// </summary>
        public static SessionInfo UserSession = null;
        public static AppSettings CurrentSettings { get; set; } = new AppSettings();
        public static SessionInfo MockSession = new SessionInfo();
        /// <summary>
        /// Stays null until LoadSettings finishes awaiting the country service, so code reading it
        /// during startup can see null.
        /// </summary>
        public static List<CountryInfo> Countries = null;

    /// <summary>
    /// Idle clock shared by StartTimer, ResetIdleTimer and OnSleep.
    /// </summary>
    private static Stopwatch stopWatch = new Stopwatch();

        public App()
        {
            this.InitializeComponent();

            LoadStyles();

            InitApp();
            // Named font sizes stay fixed instead of following the iOS accessibility text size.
            Application.Current.On<iOS>().SetEnableAccessibilityScalingForNamedFontSizes(false);
            Application.Current.RequestedThemeChanged += Current_RequestedThemeChanged;
        }

        private void Current_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            // LoadStyles is called with false afterwards, so earlier merged dictionaries are kept
            // and each switch adds one more theme dictionary.
            if (e.RequestedTheme == OSAppTheme.Dark)
            {
                Application.Current.UserAppTheme = OSAppTheme.Dark;
                PZAppDictionary.MergedDictionaries
                                    .Add(new DeviceStyles.DarkTheme());
            }
            else
            {
                Application.Current.UserAppTheme = OSAppTheme.Light;
                PZAppDictionary.MergedDictionaries
                                    .Add(new DeviceStyles.LightTheme());
            }
            LoadStyles(false);
        }
        /// <summary>
        /// Application initialization, in which all services  MUST be registered
        /// </summary>
        private async void InitApp()
        {
            // Services must be registered before LoadSettings and OnStart resolve them.
            ServiceLocator.Instance.Build(UseMockServices);
            // LoadSettings is async void and not awaited, so InitNavigation runs as soon as it
            // reaches its first await, before global settings and countries arrive.
            LoadSettings();
            InitNavigation();

            // Any "AppStatus" string message reruns the full resume check, so other screens can
            // trigger the maintenance, update and idle checks.
            MessagingCenter.Subscribe<string>(this, "AppStatus", a => { OnResume(); });
        }

        private async void LoadSettings()
        {
            LanguageManager.SetCulture();
            var config = ServiceLocator.Instance.Resolve<IEnvironmentConfig>();
            CurrentSettings.APIVersion = config.APIVersion;
            CurrentSettings.TALVENORWebSiteUrl = config.TALVENORWebSiteUrl;
            CurrentSettings.BaseTALVENORServiceUrl = config.BaseTALVENORServiceUrl;
            CurrentSettings.TiuServiceUrl = config.TiuServiceUrl;
            CurrentSettings.TripWireTiuPublicKey = config.TripWireTiuPublicKey;
            CurrentSettings.BaseImageUrl = config.BaseImageUrl;
            CurrentSettings.BaseVideoUrl = config.BaseVideoUrl;
            CurrentSettings.AppCenterAnalyticsIos = config.AppCenterAnalyticsIos;
            CurrentSettings.AppCenterAnalyticsAndroid = config.AppCenterAnalyticsAndroid;
            CurrentSettings.PRApprovalPeriod = config.PRApprovalPeriod;
            var globalSettings = await ServiceLocator.Instance.Resolve<IGlobalSettingsService>().GetGlobalConfiguration();
            // If the global settings service returns null, the device's current year is used
            // instead.
            CurrentSettings.CurrentEventYear = globalSettings != null ? globalSettings.CurrentEventYear : DateTime.Now.Year;

            CurrentSettings.IsTest = config.IsTest;
            Countries = await ServiceLocator.Instance.Resolve<ICountryService>().GetCountries();

            // The IP lookup runs only after the country list has been awaited.
            GetIPAddress();
        }

        private void GetIPAddress()
        {
            // Only Wi-Fi and Ethernet interfaces are scanned; each IPv4 unicast address found
            // overwrites ClientIpAddress, so the last match is kept and nothing is stored when
            // none match.
            foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
               networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    foreach (var addr in networkInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (addr.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            IPAddress ipv4Address = addr.Address;
                            Console.WriteLine("ip address {0}", ipv4Address);
                            AppConfigStore.ClientIpAddress = ipv4Address.ToString();
                        }
                    }
                }
            }
        }
        private void InitNavigation()
        {
            MainPage = new AppHealthPage();
        }

        protected override void OnStart()
        {
            // Track must run before IsFirstLaunchEver is read so this launch is recorded.
            VersionTracking.Track();
            ServiceLocator.Instance.Resolve<ITelemetryService>().Start();
            // Stored credentials are cleared only on the very first launch of this install.
            if (VersionTracking.IsFirstLaunchEver)
            {
                var credentialStore = new Features.Login.CredentialStore();
                credentialStore.Clear();
            }
        }

        protected override void OnSleep()
        {
            if (UserSession != null)
            {
                // Example: 3 minutes idle gives remainder 2, so the deadline is now plus 2
                // minutes; 7 minutes gives -2, so the deadline is now and the next resume logs
                // out.
                var remainder = 5 - stopWatch.Elapsed.Minutes;
                var nextTime = remainder >= 0 ? DateTime.Now.AddMinutes(remainder) : DateTime.Now;
                // Saved as a string; OnResume parses it back with DateTime.Parse.
                AppConfigStore.BackgroundedTime = nextTime.ToString();
            }
        }

        protected async override void OnResume()
        {
            LoadStyles();

            var HealthService = ServiceLocator.Instance.Resolve<IAppHealthService>();

            // The two checks run one after the other, and a null result from either counts as not
            // blocking.
            var maintenanceStatus = await HealthService.CheckMaintenanceStatus();
            var healthStatus = await HealthService.CheckForUpdates(DeviceInfo.Platform.ToString(), VersionTracking.CurrentVersion);

            // Active maintenance, or any flagged update, forced or optional, routes the user to
            // the health page.
            if ((maintenanceStatus != null && maintenanceStatus.Status) || (healthStatus != null && (healthStatus.IsForcedUpdate || healthStatus.IsUpdateForApp)))
            {
                // Android pushes onto the navigation stack and other platforms push modally, so
                // the duplicate check and the later pop look at the matching stack.
                if (Device.RuntimePlatform == Device.Android)
                {
                    //  Avoid Calling push method twice
                    Page lastPage = Current.MainPage.Navigation?.NavigationStack?.LastOrDefault();
                    if (lastPage != null && lastPage.GetType().FullName.Equals("TALVENOR.Features.AppHealth.AppHealthPage"))
                        return;

                    // With an empty navigation stack there is nothing to push onto, so the health
                    // page replaces MainPage instead.
                    if (Application.Current.MainPage.Navigation.NavigationStack.Count == 0)
                        Application.Current.MainPage = new AppHealthPage(maintenanceStatus, healthStatus);
                    else
                        await Application.Current.MainPage.Navigation.PushAsync(new AppHealthPage(maintenanceStatus, healthStatus));
                }
                else
                {
                    //  Avoid Calling push method twice
                    Page lastPage = Current.MainPage.Navigation?.ModalStack?.LastOrDefault();
                    if (lastPage != null && lastPage.GetType().FullName.Equals("TALVENOR.Features.AppHealth.AppHealthPage"))
                        return;
                    if (Application.Current.MainPage.Navigation.NavigationStack.Count == 0)
                        Application.Current.MainPage = new AppHealthPage(maintenanceStatus, healthStatus);
                    else
                        await Application.Current.MainPage.Navigation.PushModalAsync(new AppHealthPage(maintenanceStatus, healthStatus));
                }
            }
            else
            {
                // Reached only when nothing blocks the app; the deadline written by OnSleep
                // decides whether the session survives.
                var backgroundedTime = AppConfigStore.BackgroundedTime;
                if (!string.IsNullOrEmpty(backgroundedTime))
                {
                    var setTime = DateTime.Parse(backgroundedTime);
                    // Once the deadline has passed, it is cleared so it fires only once, the user
                    // is logged out without awaiting, and the app restarts at the health page.
                    if (DateTime.Now >= setTime)
                    {
                        AppConfigStore.BackgroundedTime = string.Empty;
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            ServiceLocator.Instance.Resolve<IAuthenticationService>().LogoutAsync();
                            Current.MainPage = new AppHealthPage();
                        });
                    }
                    else
                    {
                        // Before the deadline, a health page left over from an earlier block is
                        // popped off the matching stack so the user returns to the previous
                        // screen.
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            Page lastPage = Current.MainPage.Navigation?.NavigationStack?.LastOrDefault();
                            if (lastPage != null && lastPage.GetType().FullName.Equals("TALVENOR.Features.AppHealth.AppHealthPage"))
                                await Application.Current.MainPage.Navigation.PopAsync();
                        }
                        else
                        {
                            Page lastPage = Current.MainPage.Navigation?.ModalStack?.LastOrDefault();
                            if (lastPage != null && lastPage.GetType().FullName.Equals("TALVENOR.Features.AppHealth.AppHealthPage"))
                                await Application.Current.MainPage.Navigation.PopModalAsync();
                        }
                    }
                }
            }
        }

        public static void StartTimer()
        {
            if (!stopWatch.IsRunning)
            {
                stopWatch.Start();
            }
            // Fires every 120 seconds; returning true keeps it repeating even after the stopwatch
            // stops, and each StartTimer call adds another such timer.
            Device.StartTimer(new TimeSpan(0, 0, 120), () =>
            {
                if (stopWatch.IsRunning)
                {
                    var diff = stopWatch.Elapsed.Minutes;
                    // Example: ticks land at 2, 4 and 6 minutes after the start, so with no reset
                    // the 6-minute tick sees 6 >= 5 and logs out.
                    if (diff >= 5)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            ServiceLocator.Instance.Resolve<IAuthenticationService>().LogoutAsync();
                            Current.MainPage = new LoginPage();
                            // Reset also stops the stopwatch, so later ticks do nothing until
                            // StartTimer starts it again.
                            stopWatch.Reset();
                        });
                    }
                }
                return true;
            });
        }

        public static void ResetIdleTimer()
        {
            if (stopWatch.IsRunning)
            {
                // Reset zeroes and stops the clock; idle time is not counted again until
                // StartTimer restarts it.
                stopWatch.Reset();
            }
        }

        public void LoadStyles(bool isForceRestart = false)
        {
            if (isForceRestart)
            {
                // Only a forced restart clears the merged dictionaries; the constructor, OnResume
                // and the theme handler all keep them.
                this.PZAppDictionary.MergedDictionaries.Clear();
            }

            // Both enums are compared by their numeric values; when the saved preference differs
            // from the system theme, a "theme" message is broadcast for subscribers to handle.
            if ((int)AppConfigStore.PreferredTheme != (int)AppInfo.RequestedTheme)
            {
                MessagingCenter.Send<App>(this, "theme");
            }

            // Styles are applied after the theme check, whether or not the message was sent.
            DisplayConfiguration.LoadStyles();
        }

        public static async void HandleNotifications(QUATEZOPushData pushData)
        {
        }
    }
}
