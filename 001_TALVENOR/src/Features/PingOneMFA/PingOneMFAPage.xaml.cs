/*
 * Lets the user view, register and delete a PingOne MFA device, showing one of two templates
 * according to the item picked in a header filter menu. The constructor resolves the service and
 * builds the menu. OnAppearing selects the first menu item on the first visit and goes through
 * OnFilterMenuChanged, which hides both templates, shows one and calls LoadDeviceData.
 * LoadDeviceData keeps the found device in MFADeviceTemplate.DeviceInfo, so later tab switches
 * skip the service call, and a successful delete clears it again. The register template's handlers
 * use the stored country code, the phone number or the activation code to call the service, and
 * every handler shares the ActivityIndicator busy and message state.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Common;
using TALVENOR.Features.Config;
using TALVENOR.Features.PingOneMFA.Models;
using TALVENOR.Features.PingOneMFA.Services;
using TALVENOR.Features.PingOneMFA.Template;
using TALVENOR.Framework;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Templates.NavBars;
using TALVENOR.Utils;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.PingOneMFA
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PingOneMFAPage : ContentBasePage
    {
        /// <summary>
        /// Resolved once in the constructor and used for every check, register, activate and delete
        /// call on this page.
        /// </summary>
        private readonly IPingOneService _pingOneMFAService;
        /// <summary>
        /// Set only by the country filter handler and put in front of the phone number for SMS
        /// registration; while it is null or empty, registering shows the country-code error
        /// instead of calling the service.
        /// </summary>
        private string _selectedCountryCode;
        private FilterTextHeaderControl _navFilterControl { get; set; }
        public PingOneMFAPage()
        {
            InitializeComponent();
            _pingOneMFAService = ServiceLocator.Instance.Resolve<IPingOneService>();
            // The back arrow uses the dark icon resource and runs OnBackPress instead of the
            // default back navigation.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())
            });
            // Must run after InitializeComponent, because it looks up NavFilterControl inside the
            // header template, and OnAppearing reads _navFilterControl without a null check.
            InitMenuNavigationBar();
        }

        protected void InitMenuNavigationBar()
        {
            _navFilterControl = ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            // Dividing by density turns pixels into device-independent units: for example, 2400 px
            // at density 3 gives 800, so the list height becomes 800 - 165 = 635 on Android and
            // 800 - 80 = 720 elsewhere.
            var height = displayInfo.Height / displayInfo.Density;
            var listHeightOffset = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android ? 165 : 80;
            _navFilterControl.ListHeight = (int)height - listHeightOffset;
            _navFilterControl.FilterHeaderTitle = Features.Localization.Resources.MFATitle.ToUpper();
            _navFilterControl.BorderColor = Color.Gray;
            _navFilterControl.ItemsSource = QUATEZOMenuGenerator.GetPingOneMFANavigationMenu();
            // The header shows the first item's title before anything is selected; SelectedItem
            // stays null until OnAppearing sets it.
            _navFilterControl.FilterValue = _navFilterControl.ItemsSource.FirstOrDefault().Title;
            _navFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;
        }

        /// <summary>
        /// Loads the tab for the tapped item's Id first and only then updates the header text, so
        /// the title changes once the tab's content has been loaded.
        /// </summary>
        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            ActivityIndicator.IsBusy = true;
            ActivityIndicator.ShowMessage = false;
            // The field is replaced with the control that raised the event, and the Id and Title
            // are read from its SelectedItem.
            _navFilterControl = sender as FilterTextHeaderControl;
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            _navFilterControl.FilterValue = _navFilterControl.SelectedItem.Title;
            ActivityIndicator.IsBusy = false;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // On the first appearance nothing is selected yet, so the first item is selected and
            // its tab is loaded; on later appearances the current tab is kept and only a page-load
            // audit is sent, named "MFA/" followed by the selected title.
            if (_navFilterControl.SelectedItem == null)
            {
                _navFilterControl.SelectedItem = _navFilterControl.ItemsSource.FirstOrDefault();
                await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            }
            else
            {
                await PZTelemetryService.SendAuditInfo("MFA/" + _navFilterControl.SelectedItem.Title, ActionType.PageLoad, LogType.Message);
            }
        }

        /// <summary>
        /// Hides all template tabs
        /// </summary>
        private void HideAllTabs()
        {
            // Both templates are hidden before each switch, so only the one chosen by the slot
            // becomes visible.
            MFADeviceTemplate.IsVisible = false;
            RegisterTemplate.IsVisible = false;
            MFADeviceTemplate.HideView = true;
        }

        /// <summary>
        /// Filter tab press event
        /// </summary>
        /// <param name="slot">Filter item id</param>
        private async Task OnFilterMenuChanged(int slot)
        {
            try
            {
                HideAllTabs();
                ActivityIndicator.ShowMessage = false;
                ActivityIndicator.IsBusy = true;
                // Ids 1, 2 and 3 map to view, register and delete; any other id leaves both
                // templates hidden. View and delete share MFADeviceTemplate and differ only in
                // ShowDeleteButton.
                switch (slot)
                {
                    //MFA View
                    case 1:
                        MFADeviceTemplate.IsVisible = true;
                        MFADeviceTemplate.ShowDeleteButton = false;
                        await LoadDeviceData();
                        PZTelemetryService.SetName("MFA", "MFAViewDevice");
                        await PZTelemetryService.SendAuditInfo("MFA/MFAViewDevice", ActionType.PageLoad, LogType.Message);
                        break;

                    //Register Device
                    case 2:
                        RegisterTemplate.IsVisible = true;
                        await LoadDeviceData();
                        PZTelemetryService.SetName("MFA", "MFARegisterDevice");
                        await PZTelemetryService.SendAuditInfo("MFA/MFARegisterDevice", ActionType.PageLoad, LogType.Message);
                        break;

                    //Delete Device
                    case 3:
                        MFADeviceTemplate.IsVisible = true;
                        MFADeviceTemplate.ShowDeleteButton = true;
                        await LoadDeviceData();
                        PZTelemetryService.SetName("MFA", "MFADeleteDevice");
                        await PZTelemetryService.SendAuditInfo("MFA/MFADeleteDevice", ActionType.PageLoad, LogType.Message);
                        break;
                }
            }
            finally
            {
                // Clears the busy state even if loading or the audit call throws; exceptions are
                // not caught here, so they reach the calling handler or OnAppearing.
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Load device data
        /// </summary>
        private async Task LoadDeviceData()
        {
            try
            {
                // Its own finally turns busy off, so by the time OnFilterMenuChanged sends the
                // audit, the indicator is already off.
                ActivityIndicator.IsBusy = true;
                // The service is asked only while no device is stored; after that, every tab
                // switch reuses DeviceInfo until a successful delete sets it back to null.
                if (MFADeviceTemplate.DeviceInfo == null)
                {
                    //check if device registered
                    var (success, deviceInfo) = await _pingOneMFAService.CheckRegisteredDevicesAsync();
                    // The two ShowInfoMsg flags are always set opposite to each other: with a
                    // device, the device template hides its message and the register template
                    // shows one; with no device or a failed check, it is the reverse.
                    if (success)
                    {
                        if (deviceInfo != null)
                        {
                            MFADeviceTemplate.ShowInfoMsg = false;
                            RegisterTemplate.ShowInfoMsg = true;
                            MFADeviceTemplate.DeviceInfo = deviceInfo;
                        }
                        else
                        {
                            MFADeviceTemplate.ShowInfoMsg = true;
                            RegisterTemplate.ShowInfoMsg = false;
                        }
                    }
                    else
                    {
                        MFADeviceTemplate.ShowInfoMsg = true;
                        RegisterTemplate.ShowInfoMsg = false;
                    }
                }
                else
                {
                    MFADeviceTemplate.ShowInfoMsg = false;
                    RegisterTemplate.ShowInfoMsg = true;
                }
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Delete device event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Device</param>
        private async void DeleteDeviceButtonClicked(object sender, Models.Device e)
        {
            try
            {
                ActivityIndicator.IsBusy = true;
                // The device id comes from the Device object passed by the template's delete
                // event.
                var response = await _pingOneMFAService.DeleteDeviceAsync(e.DeviceId);
                // A non-success status changes nothing and shows no message, so the stored device
                // stays in place.
                if (response.IsSuccessStatusCode)
                {
                    // Clearing the stored device makes the next LoadDeviceData query the service
                    // again, and hiding the register message matches the no-device state.
                    MFADeviceTemplate.DeviceInfo = null;
                    RegisterTemplate.ShowInfoMsg = false;
                    ActivityIndicator.Message = "DEVICE SUCCESSFULLY DELETED";
                    ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                    ActivityIndicator.ShowMessage = true;
                }
            }
            catch (Exception ex)
            {
                // Failures are only tracked here; unlike the register handlers, no error message
                // is shown to the user.
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Register device event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">phone number</param>
        private async void RegisterTemplate_OnRegisterDeviceClicked(object sender, string e)
        {
            ActivityIndicator.IsBusy = true;
            try
            {
                ActivityIndicator.ShowMessage = false;
                // Registration needs a country code first; the key and the entered number are
                // joined with no separator, so key "44" and number "12345" are sent as "4412345".
                if (!string.IsNullOrEmpty(_selectedCountryCode))
                {
                    //call the Ping One API to register a device
                    var result = await _pingOneMFAService.RegisterDeviceAsync(_selectedCountryCode + e);
                    if (result)
                    {
                        // On success, the device section is hidden and the template inputs are
                        // reset before the confirmation message is shown.
                        RegisterTemplate.ShowCountryCodeErrorMsg = false;
                        RegisterTemplate.HideMFADeviceSection = true;
                        RegisterTemplate.Reset();
                        ActivityIndicator.Message = "DEVICE SUCCESSFULLY REGISTERED";
                        ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                        ActivityIndicator.ShowMessage = true;
                    }
                    else
                    {
                        // A false result shows the configured phone-number error text, styled as
                        // an information message rather than an error.
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                        ActivityIndicator.Message = AppSettings.PingOneAppContent.ErrorPhoneNumber;
                    }
                }
                else
                {
                    RegisterTemplate.ShowCountryCodeErrorMsg = true;
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.Message = Features.Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Device option changed event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="deviceType">Device type</param>
        private async void RegisterTemplate_OnDeviceTypeChanged(object sender, string deviceType)
        {
            ActivityIndicator.IsBusy = true;
            try
            {
                ActivityIndicator.ShowMessage = false;
                // Only an exact, case-sensitive "SMS" takes this branch; any other device type is
                // treated as TOTP.
                if (deviceType.Equals("SMS"))
                {
                    // The list is checked before the request to avoid fetching again, and checked
                    // again after the await in case it was filled in the meantime; an empty
                    // response leaves the list untouched.
                    if (!RegisterTemplate.CountryItems.Any())
                    {
                        var response = await _pingOneMFAService.GetCountryCodesAsync();
                        if (!RegisterTemplate.CountryItems.Any() && response.Any())
                        {
                            RegisterTemplate.CountryItems = response;
                        }
                    }
                }
                else if (string.IsNullOrEmpty(RegisterTemplate.QRSecret))
                {
                    // A TOTP setup is requested only while no secret is held, so switching device
                    // types back and forth reuses the first QR code; Item1 is the image and Item2
                    // is the secret.
                    var result = await _pingOneMFAService.RegisterTOTPDeviceAsync();
                    if (result != null)
                    {
                        RegisterTemplate.QRSecret = result.Item2;
                        RegisterTemplate.QRCodeImgSource = result.Item1;
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.Message = Features.Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// TOTP device register event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private async void RegisterTemplate_OnTOTPRegisterDeviceClicked(object sender, EventArgs e)
        {
            ActivityIndicator.IsBusy = true;
            try
            {
                // The activation code is read from the template; true hides and resets the
                // section, and false shows the configured TOTP validation text.
                ActivityIndicator.ShowMessage = false;
                //call Ping One API to activate TOTP device
                if (await _pingOneMFAService.ActivateTOTPDeviceAsync(RegisterTemplate.ActivationCode))
                {
                    RegisterTemplate.HideMFADeviceSection = true;
                    RegisterTemplate.Reset();
                    ActivityIndicator.Message = "DEVICE SUCCESSFULLY REGISTERED";
                    ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                    ActivityIndicator.ShowMessage = true;
                }
                else
                {
                    ActivityIndicator.Message = AppSettings.PingOneAppContent.ErrorTotpValidation;
                    ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                    ActivityIndicator.ShowMessage = true;
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.Message = Features.Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// QR secret key copied event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private async void RegisterTemplate_OnTextCopied(object sender, EventArgs e)
        {
            // After the alert is closed, the authenticator store page opens; any platform other
            // than "iOS" gets the Android URL.
            await DisplayAlert("Success", String.Format("Copied TOTP Secret Key"), "OK");
            if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
            {
                await Launcher.OpenAsync(AppSettings.AuthenicatorAppStoreUrliOS);
            }
            else
            {
                await Launcher.OpenAsync(AppSettings.AuthenicatorAppStoreUrlAndroid);
            }
        }

        /// <summary>
        /// Country code chanted event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">e</param>
        private void RegisterTemplate_OnCountryilterTapped(object sender, FilterItemArgs e)
        {
            // Stores the tapped item's key for the next SMS registration; an empty key leaves the
            // error flag as it was, and registering will then show the country-code error.
            _selectedCountryCode = e.QUATEZOCheckMenuItem.Key;
            if (!string.IsNullOrEmpty(_selectedCountryCode))
            {
                RegisterTemplate.ShowCountryCodeErrorMsg = false;
            }
        }
    }
}
