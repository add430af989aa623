/*
 * Runs the login screen: it takes a user name and password or a local biometric check, signs the
 * user in through the authentication service, then runs a second-factor flow through the PingOne
 * service before tripwire handling. Each successful sign-in (typed credentials, the biometric
 * prompt shown on appearing, or the biometric button) ends in HandleTripConformance, which stores
 * the tripwire result in _tripWireStatus and then either acts on it or enters HandleMFA. HandleMFA
 * and the device, resend and verify handlers switch the visible grids between login, device
 * registration, SMS code entry and TOTP code entry, and each successful code check passes the
 * stored tripwire result on. ActivityStatusGridName.IsBusy doubles as the flag that several
 * handlers check to ignore repeated taps, and the handlers that set it clear it in finally blocks.
 */
using TALVENOR.Abstractions;
using TALVENOR.Behaviors;
using TALVENOR.Controls;
using TALVENOR.Features.Config;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Password;
using TALVENOR.Features.PingOneMFA.Services;
using TALVENOR.Features.PingOneMFA.Template;
using TALVENOR.Features.TripWire;
using TALVENOR.Framework;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentBasePage
    {
        #region Private Members
        /// <summary>
        /// Resolved once in the constructor from ServiceLocator and used for password login,
        /// biometric silent login and the local-auth button label.
        /// </summary>
        readonly IAuthenticationService _authService;
        readonly ITripWireService _tripWService;
        readonly IPingOneService _pingOneService;
        /// <summary>
        /// Set by HandleTripConformance and read later by HandleMFA and both OTP verify handlers,
        /// so the conformance check must run before any of them hands the status on to
        /// HandleTripWireAction.
        /// </summary>
        Tuple<TripWireStatus, TripWireAction> _tripWireStatus;
        /// <summary>
        /// Prefixed to the phone number in RegisterDeviceClicked; while it is null, registration is
        /// refused and the country code error is shown instead.
        /// </summary>
        private string _selectedCountryCode;

        /// <summary>
        /// The whole password must be 7 to 20 characters drawn only from letters, digits and . : !
        /// @ # $ % ^ &amp; * ( ); for example "abc12" (5 characters) fails on length and "pass
        /// word1" fails because the space is not allowed.
        /// </summary>
        private readonly string pattern = @"^([a-zA-Z0-9.:!@#$%^&*()]{7,20})$";
        #endregion

        #region Constructor
        public LoginPage()
        {
            // Named controls exist only after InitializeComponent, and Init writes to TestLabel
            // and UserNameEntry, so this order must stay.
            InitializeComponent();
            Init();
            _authService = ServiceLocator.Instance.Resolve<IAuthenticationService>();
            _tripWService = ServiceLocator.Instance.Resolve<ITripWireService>();
            _pingOneService = ServiceLocator.Instance.Resolve<IPingOneService>();

            // Fills the SMS code box from a "ReceivedOTP" message: the text is split on whitespace
            // and the first token that parses as an int is copied as typed, so "Your code is
            // 012345" puts "012345" in OTPEntry; a token too large for int fails TryParse and is
            // skipped, and if no token parses the entry is left unchanged.
            MessagingCenter.Subscribe<string>(this, "ReceivedOTP", message => {
                var texts = message.Split().ToList();
                foreach (var item in texts)
                {
                    // Only the parse result is checked; the original string item is what goes into
                    // the entry, which keeps any leading zeros.
                    if (int.TryParse(item, out int result))
                    {
                        OTPEntry.Text = item;
                        return;
                    }
                }
            });
        }

        void Init()
        {
            // Shows the test marker only when the current settings are flagged as a test build.
            TestLabel.IsVisible = App.CurrentSettings.IsTest;

            // Prefills the user name saved by the last successful password login in
            // AuthenticateUser.
            if (!string.IsNullOrEmpty(AppConfigStore.LoggedInUserName))
            {
                UserNameEntry.Text = AppConfigStore.LoggedInUserName;
            }
        }
        #endregion

        #region Overrides

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            PZTelemetryService.SetName("Login", "Login");

            // An unauthenticated user gets the full biometric setup, which may prompt and sign in
            // automatically; an authenticated user only has the button label filled, and only when
            // it is still empty, so returning to the page does not prompt again.
            if (!_authService.IsAuthenticated)
            {
                await LoadBioMetricLogin();
            }
            else if (string.IsNullOrEmpty(BiometricSignInButton.Text))
            {
                // The button stays hidden when the device reports no local authentication type.
                var authType = await CrossFingerprint.Current.GetAuthenticationTypeAsync();
                if (authType != AuthenticationType.None)
                {
                    var label = _authService.GetLocalAuthLabelText(authType);
                    BiometricSignInButton.Text = label;
                    BiometricSignInButton.IsVisible = true;
                }
            }

            // Sent after the biometric steps are awaited, so the audit entry follows any automatic
            // sign-in attempt.
            await PZTelemetryService.SendAuditInfo("Login", Features.Audit.ActionType.PageLoad, Features.Audit.LogType.Message, 0);
        }
        #endregion

        #region Events
        async Task LoadBioMetricLogin()
        {
            try
            {
                // Without internet the no-internet layout is shown and nothing else runs, so
                // neither the biometric button nor the automatic prompt appears.
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    ActivityStatusGridName.IsBusy = true;
                    InternetStatusLayoutName.NoInternet = false;

                    var authType = await CrossFingerprint.Current.GetAuthenticationTypeAsync();
                    if (authType != AuthenticationType.None)
                    {
                        var label = _authService.GetLocalAuthLabelText(authType);
                        BiometricSignInButton.Text = label;
                        BiometricSignInButton.IsVisible = true;

                        // The && short-circuits, so BioAuth (the device prompt) runs only when the
                        // service says biometric auth is needed; the silent login then runs only
                        // if that prompt succeeds.
                        if (_authService.NeedBiometricAuth() && await BioAuth())
                        {
                            IsBusy = true;
                            var userLogged = await _authService.BiometricLoginSilentyAsync();
                            if (userLogged)
                            {
                                await HandleTripConformance();
                            }
                        }
                    }
                }
                else
                    InternetStatusLayoutName.NoInternet = true;
            }
            catch (Exception ex)
            {
                // Any exception during the biometric setup or silent login shows the login-failure
                // tripwire popup built from the second item of the tuple, then is reported to
                // telemetry.
                var userAction = TripWireValidationManager.ShowLoginFailurePoup();
                await PopupNavigation.Instance.PushAsync(new TripWireDialogPage(userAction.Item2), true);

                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        bool Validate()
        {
            // Both fields are checked on every call rather than stopping at the first failure, so
            // the user name and password errors can show at the same time.
            bool isPassed = true;

            if (string.IsNullOrEmpty(UserNameEntry.Text))
            {
                UserNameErrorLabel.Text = Localization.Resources.UserNameEmptyMsg;
                UserNameErrorLabel.IsVisible = true;
                isPassed = false;
            }
            // An empty password gets the empty message; only a non-empty one is tested against
            // pattern, so the two password messages never compete.
            if (string.IsNullOrEmpty(PasswordEntry.Text))
            {
                PasswordErrorLabel.Text = Localization.Resources.PasswordEmptyMsg;
                PasswordErrorLabel.IsVisible = true;
                isPassed = false;
            }
            else
            {
                var v = Regex.Match(PasswordEntry.Text, pattern);
                if (!v.Success)
                {
                    PasswordErrorLabel.Text = Localization.Resources.PasswordMatchMsg;
                    PasswordErrorLabel.IsVisible = true;
                    isPassed = false;
                }
            }

            return isPassed;
        }

        //Authentication:
        async void OnSignInClicked(object sender, EventArgs e)
        {
            // Ignores taps while any busy operation is running, which stops a second login request
            // being sent in parallel.
            if (ActivityStatusGridName.IsBusy)
                return;

            ActivityStatusGridName.IsBusy = true;
            ActivityStatusGridName.ShowMessage = false;

            try
            {
                // AuthenticateUser catches its own exceptions and reports failures through
                // messages and popups; its bool result is not used here.
                await AuthenticateUser();
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        async void OnVertifyTOTPClicked(object sender, EventArgs e)
        {
            try
            {
                TOTPErrorLabel.IsVisible = false;
                ActivityStatusGridName.IsBusy = true;
                ActivityStatusGridName.ShowMessage = false;
                // The tuple is read as Item1 = success, Item2 = optional error text, Item3 = an
                // attempt count that drives the labels below.
                var results = await _pingOneService.ValidateOtpAsync(TOTPEntry.Text);
                if (results.Item1)
                {
                    VerifyTOTPGridName.IsVisible = false;
                    await HandleTripWireAction(_tripWireStatus);
                }
                else
                {
                    // Falls back to the fixed 6-digit hint when the service returns no text.
                    TOTPErrorLabel.Text = string.IsNullOrEmpty(results.Item2) ? "Please enter correct 6-digit code." : results.Item2;
                    // A count of 3 leaves the attempt label blank; any other count is shown after
                    // the ErrorAttempts text, so a count of 2 displays that text followed by " 2".
                    TOTPAttemptLabel.Text = results.Item3 == 3 ? string.Empty : $"{AppSettings.PingOneAppContent.ErrorAttempts} {results.Item3}";
                    TOTPErrorLabel.IsVisible = TOTPAttemptLabel.IsVisible = true;
                    // A count of 0 clears the TOTP screen and returns the user to the login grid
                    // and forgot-password button.
                    if (results.Item3 == 0)
                    {
                        TOTPErrorLabel.Text = TOTPAttemptLabel.Text = TOTPEntry.Text = string.Empty;
                        VerifyOTPButton.IsVisible = false;
                        VerifyTOTPGridName.IsVisible = false;
                        LoginGridName.IsVisible = true;
                        ForgotPasswordButton.IsVisible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        async void ActivateTOTPDeviceClicked(object sender, EventArgs e)
        {
            try
            {
                ActivityStatusGridName.IsBusy = true;
                ActivityStatusGridName.ShowMessage = false;
                // Sends the activation code entered in the registration template; a false result
                // leaves the template showing with an information message.
                var result = await _pingOneService.ActivateTOTPDeviceAsync(RegisterDeviceTemplate.ActivationCode);
                if (result)
                {
                    RegisterDeviceTemplate.IsVisible = false;
                    // After activation, the login grid is hidden before the OTP is sent. If
                    // sending fails, the login grid comes back.
                    LoginGridName.IsVisible = ForgotPasswordButton.IsVisible = false;
                    var isSent = await _pingOneService.SendOtpAsync();
                    if (isSent)
                    {
                        VerifyTOTPGridName.IsVisible = true;
                    }
                    else
                    {
                        LoginGridName.IsVisible = ForgotPasswordButton.IsVisible = true;
                    }
                }
                else
                {
                    ActivityStatusGridName.Message = AppSettings.PingOneAppContent.ErrorTotpValidation;
                    ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                    ActivityStatusGridName.ShowMessage = true;
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        /// <summary>
        /// Receives the phone number from the registration template and registers it as an SMS
        /// device, then sends the first code.
        /// </summary>
        async void RegisterDeviceClicked(object sender, string phoneNumber)
        {

            try
            {
                ActivityStatusGridName.IsBusy = true;
                ActivityStatusGridName.ShowMessage = false;

                // The selected country code must be set before registering; otherwise only the
                // template's country code error is shown and no service call is made.
                if (_selectedCountryCode != null)
                {
                    RegisterDeviceTemplate.ShowCountryCodeErrorMsg = false;
                    // The number is the plain concatenation of country code and phone text, so
                    // "+1" and "5550100" are sent as "+15550100".
                    var result = await _pingOneService.RegisterDeviceAsync($"{_selectedCountryCode}{phoneNumber}");
                    if (result)
                    {
                        var issent = await _pingOneService.SendOtpAsync();
                        if (issent)
                        {
                            // The SMS retriever is started only when a platform IHashService is
                            // registered, so the call is skipped where DependencyService returns
                            // null; once started, an incoming SMS can reach the ReceivedOTP
                            // subscription in the constructor.
                            DependencyService.Get<IHashService>()?.StartSMSRetriverReceiver();
                            RegisterDeviceTemplate.IsVisible = false;
                            VerifyOTPGridName.IsVisible = true;

                            // Focus is set only on iOS.
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                OTPEntry.Focus();
                            }
                        }
                    }
                    else
                    {
                        ActivityStatusGridName.Message = AppSettings.PingOneAppContent.ErrorPhoneNumber;
                        ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                        ActivityStatusGridName.ShowMessage = true;
                    }
                }
                else
                {
                    RegisterDeviceTemplate.ShowCountryCodeErrorMsg = true;
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        async void OnVertifyOTPClicked(object sender, EventArgs e)
        {
            // Same busy guard as sign-in, so one code is validated at a time.
            if (ActivityStatusGridName.IsBusy)
                return;
            ActivityStatusGridName.IsBusy = true;
            ActivityStatusGridName.ShowMessage = false;

            try
            {
                var results = await _pingOneService.ValidateOtpAsync(OTPEntry.Text);
                if (results.Item1)
                {
                    await HandleTripWireAction(_tripWireStatus);
                }
                else
                {
                    // Falls back to a fixed hint when the service returns no error text.
                    OTPErrorLabel.Text = string.IsNullOrEmpty(results.Item2) ? "Please enter correct opt code" : results.Item2;
                    OTPAttemptLabel.Text = results.Item3 == 3 ? string.Empty : $"{AppSettings.PingOneAppContent.ErrorAttempts} {results.Item3}";
                    OTPErrorLabel.IsVisible = OTPAttemptLabel.IsVisible = true;
                    // At 0 remaining attempts the entry is cleared and the verify button hidden,
                    // leaving resend as the way forward; OnResentOTPClicked shows the button
                    // again.
                    if (results.Item3 == 0)
                    {
                        OTPEntry.Text = string.Empty;
                        VerifyOTPButton.IsVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        async void OnResentOTPClicked(object sender, EventArgs e)
        {
            // The entry and labels are cleared before the busy check, so a tap while busy still
            // clears them even though no code is sent.
            OTPEntry.Text = OTPAttemptLabel.Text = string.Empty;
            OTPErrorLabel.IsVisible = OTPAttemptLabel.IsVisible = false;
            if (ActivityStatusGridName.IsBusy)
                return;
            ActivityStatusGridName.IsBusy = true;
            ActivityStatusGridName.ShowMessage = false;
            try
            {
                var result = await _pingOneService.SendOtpAsync();
                if (result)
                {
                    // A successful resend restarts the SMS retriever and restores the verify
                    // button hidden after the attempts ran out; a false result changes nothing
                    // else.
                    DependencyService.Get<IHashService>()?.StartSMSRetriverReceiver();
                    VerifyOTPButton.IsVisible = true;
                    VerifyOTPGridName.IsVisible = true;

                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        OTPEntry.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        async void OnBiometricSignInClicked(object sender, EventArgs e)
        {
            if (ActivityStatusGridName.IsBusy)
                return;

            ActivityStatusGridName.IsBusy = true;
            ActivityStatusGridName.ShowMessage = false;

            try
            {
                // The device prompt runs first; a failed or cancelled prompt ends the handler with
                // no message.
                var result = await BioAuth();
                if (result)
                {
                    var isLoaded = await _authService.BiometricLoginSilentyAsync();
                    if (isLoaded)
                    {
                        await HandleTripConformance();
                        return;
                    }

                    // When silent login fails after a passed prompt, the typed user name and
                    // password are used with canPersist set, so a successful login also saves the
                    // credential through CredentialStore.
                    await AuthenticateUser(true);
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns true only when the service answers OK; validation failure, any other status and
        /// any exception all return false, because status starts at InternalServerError and is only
        /// changed by LoginAsync.
        /// </summary>
        async Task<bool> AuthenticateUser(bool canPersist = false)
        {
            HttpStatusCode status = HttpStatusCode.InternalServerError;

            try
            {
                if (Validate())
                {
                    var credential = new Credential() { UserName = UserNameEntry.Text, Password = PasswordEntry.Text };
                    status = await _authService.LoginAsync(credential);
                    if (status == HttpStatusCode.OK)
                    {
                        // Saving is opt-in and happens only on the biometric fallback path, which
                        // passes true.
                        if (canPersist)
                        {
                            var store = new CredentialStore();
                            store.Save(credential);
                        }
                        AppConfigStore.LoggedInUserName = credential.UserName;

                        await HandleTripConformance();
                    }
                    else if (status == HttpStatusCode.BadRequest)
                    {
                        // BadRequest is treated as a wrong user name or password and shown inline
                        // without a try-again button; every other non-OK status opens the tripwire
                        // failure popup instead.
                        ActivityStatusGridName.ShowMessage = true;
                        ActivityStatusGridName.IsTryAgainButtonVisible = false;
                        ActivityStatusGridName.Message = Localization.Resources.LoginUsernamePasswordValidationText;
                    }
                    else
                    {
                        var userAction = TripWireValidationManager.ShowLoginFailurePoup();
                        await PopupNavigation.Instance.PushAsync(new TripWireDialogPage(userAction.Item2), true);
                    }
                }
            }
            catch (Exception ex)
            {
                var userAction = TripWireValidationManager.ShowLoginFailurePoup();
                await PopupNavigation.Instance.PushAsync(new TripWireDialogPage(userAction.Item2), true);

                PZTelemetryService.TrackException(ex);
            }

            // The return value is computed outside the try, so an exception after LoginAsync still
            // reports the status it returned.
            return status == HttpStatusCode.OK;
        }

        /// <summary>
        /// Chooses the second-factor step from the PingOne answers; it does not set or clear the
        /// busy flag itself, so callers own that state.
        /// </summary>
        async Task HandleMFA()
        {
            try
            {
                // Item1 false skips MFA and goes straight to the tripwire action; Item1 true
                // continues, and Item2 then decides between checking registered devices and
                // creating a PingOne user first.
                Tuple<bool, bool> isRegistred = await _pingOneService.IsUserRegisteredForMFA();
                if (isRegistred.Item1)
                {
                    // The labels are filled from AppSettings.PingOneAppContent rather than from
                    // the returned object, which is only checked for null here.
                    var appcontent = await _pingOneService.GetMfaAppContent();
                    if (appcontent != null)
                    {
                        SMSInfoLabel.Text = AppSettings.PingOneAppContent.OtpSmsMessage;
                        ResentOTPButton.Text = AppSettings.PingOneAppContent.ResendOtpText;
                        TOTPInfoLabel.Text = AppSettings.PingOneAppContent.OtpTotpMessage;
                        RegisterDeviceTemplate.RegistrationInstructions();
                    }

                    if (isRegistred.Item2)
                    {
                        // Item1 tells whether a device exists; Item2 carries that device, whose
                        // Type picks the SMS or TOTP branch below.
                        var isDeviceRegistered = await _pingOneService.CheckRegisteredDevicesAsync();
                        if (isDeviceRegistered.Item1)
                        {
                            RegisterDeviceTemplate.IsVisible = false;
                            LoginGridName.IsVisible = ForgotPasswordButton.IsVisible = false;
                            // A null audit result is treated like enforced MFA, so a code is
                            // required unless the audit explicitly says MFA is not enforced.
                            var userMFAInfo = await _pingOneService.GetPingOneAuditAsync();
                            if (userMFAInfo == null || userMFAInfo.EnforceMfa)
                            {
                                // Only a device typed exactly "SMS" takes the SMS path with the
                                // retriever and code grid; any other type, or a null device, goes
                                // to the TOTP grid.
                                if (isDeviceRegistered.Item2?.Type == "SMS")
                                {
                                    var issent = await _pingOneService.SendOtpAsync();
                                    if (issent)
                                    {
                                        DependencyService.Get<IHashService>()?.StartSMSRetriverReceiver();
                                        VerifyOTPGridName.IsVisible = true;
                                        if (Device.RuntimePlatform == Device.iOS)
                                        {
                                            OTPEntry.Focus();
                                        }
                                    }
                                    else
                                    {
                                        LoginGridName.IsVisible = ForgotPasswordButton.IsVisible = true;
                                    }
                                }
                                else
                                {
                                    var issent = await _pingOneService.SendOtpAsync();
                                    if (issent)
                                    {
                                        VerifyTOTPGridName.IsVisible = true;
                                    }
                                    else
                                    {
                                        // If sending fails on the TOTP branch, the login grid
                                        // comes back so the user is not left on an empty screen.
                                        // The SMS branch has the same fallback.
                                        LoginGridName.IsVisible = ForgotPasswordButton.IsVisible = true;
                                    }
                                }
                            }
                            else
                            {
                                // With MFA not enforced, the login grid is already hidden and the
                                // stored tripwire result is handed on without sending a code.
                                await HandleTripWireAction(_tripWireStatus);
                            }
                        }
                        else
                        {
                            // No registered device: the registration template is shown so the user
                            // can add SMS or TOTP, and the OTP grid is hidden in case it was
                            // showing.
                            LoginGridName.IsVisible = ForgotPasswordButton.IsVisible = false;
                            VerifyOTPGridName.IsVisible = false;
                            RegisterDeviceTemplate.IsVisible = true;
                        }
                    }
                    else
                    {
                        // The login grid is hidden before the user is created and shown again only
                        // if creation fails.
                        LoginGridName.IsVisible = ForgotPasswordButton.IsVisible = false;
                        var result = await _pingOneService.CreatePingOneUserAsync();
                        if (result)
                        {
                            RegisterDeviceTemplate.IsVisible = true;
                        }
                        else
                        {
                            LoginGridName.IsVisible = ForgotPasswordButton.IsVisible = true;
                        }
                    }
                }
                else
                {
                    // Not enrolled for MFA, so the stored tripwire result is acted on without any
                    // code step.
                    await HandleTripWireAction(_tripWireStatus);
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
        }

        /// <summary>
        /// Loads the data for the device type chosen in the registration template: country codes
        /// for "SMS", a QR code and secret for anything else; a null deviceType throws and is
        /// reported through the catch.
        /// </summary>
        async void OnRegisterDeviceTypeChanged(object sender, string deviceType)
        {
            try
            {
                ActivityStatusGridName.ShowMessage = false;
                ActivityStatusGridName.IsBusy = true;
                if (deviceType.Equals("SMS"))
                {
                    // Country codes are fetched only while the list is empty, so switching back to
                    // SMS does not refetch them.
                    if (!RegisterDeviceTemplate.CountryItems.Any())
                    {
                        var codes = await _pingOneService.GetCountryCodesAsync();
                        // The list is checked again after the await because it may have been
                        // filled while the fetch was running; an empty result leaves it empty so a
                        // later switch retries.
                        if (!RegisterDeviceTemplate.CountryItems.Any() && codes.Any())
                        {
                            RegisterDeviceTemplate.CountryItems = codes;
                        }
                    }
                }
                else
                {
                    // A TOTP device is registered only once per page instance; a stored secret
                    // means the QR code is already shown.
                    if (string.IsNullOrEmpty(RegisterDeviceTemplate.QRSecret))
                    {
                        // Item1 is used as the QR image source and Item2 as the secret; an empty
                        // secret is treated as failure and leaves both template values unset.
                        Tuple<string, string> secretKey = await _pingOneService.RegisterTOTPDeviceAsync();
                        if (!string.IsNullOrEmpty(secretKey.Item2))
                        {
                            RegisterDeviceTemplate.QRSecret = secretKey.Item2;
                            RegisterDeviceTemplate.QRCodeImgSource = secretKey.Item1;
                        }
                        else
                        {
                            ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                            ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                            ActivityStatusGridName.ShowMessage = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        async void OnForgotPasswordClicked(object sender, EventArgs e)
        {
            // Blocks the reset popup while another operation is busy.
            if (ActivityStatusGridName.IsBusy)
                return;

            await PopupNavigation.Instance.PushAsync(new ResetPasswordPage(), true);
        }

        /// <summary>
        /// Common landing point after any successful sign-in; it must run before MFA or OTP
        /// verification because it fills _tripWireStatus.
        /// </summary>
        async Task HandleTripConformance()
        {
            // Uses the user name held by the authentication service, so the check applies to the
            // account that was just signed in.
            _tripWireStatus = await _tripWService.CheckConformance(_authService.UserName);
            // An InActive status bypasses MFA entirely; every other status goes through HandleMFA.
            if (_tripWireStatus.Item1 == TripWireStatus.InActive)
            {
                await HandleTripWireAction(_tripWireStatus);
            }
            else
            {
                await HandleMFA();
            }
        }

        #endregion

    }
}
