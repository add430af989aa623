/*
 * Runs the multi-factor sign-in flow for the current user by calling the PingOne endpoints through
 * a Refit client and turning each response into a flag, tuple or model. Several calls rely on
 * state left by earlier ones: the PingOne user id is stored in AppConfigStore by
 * IsUserRegisteredForMFA or CreatePingOneUserAsync and is then sent by the device calls,
 * RegisterTOTPDeviceAsync stores the activation link that ActivateTOTPDeviceAsync posts to, and
 * SendOtpAsync stores the check link that ValidateOtpAsync posts to. Each method starts the shared
 * watchTimer, and a finally block stops it and logs the elapsed time under a label even when the
 * call throws.
 */
namespace TALVENOR.Features.PingOneMFA.Services
{
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using TALVENOR.Features.Config;
    using TALVENOR.Features.Login;
    using TALVENOR.Features.PingOneMFA.Models;
    using TALVENOR.Features.ProfileMyAccount.Models;
    using TALVENOR.Features.ProfileMyAccount.Services;
    using TALVENOR.Models;
    using TALVENOR.Services;
    using TALVENOR.Utils;
    using Refit;

    /// <summary>
    /// Represents the Ping One MFA service class.
    /// </summary>
    public class PingOneService : BaseService, IPingOneService
    {
        /// <summary>
        /// Refit client built once in the constructor and used for every PingOne request this
        /// instance makes.
        /// </summary>
        private readonly IPingOneAPI PingOneAPI;
        private readonly IAuthenticationService AuthenticationService;
        private readonly IMyAccountService MyAccountService;

        /// <summary>
        /// Set only by RegisterTOTPDeviceAsync and read by ActivateTOTPDeviceAsync, so the
        /// activation must run on the same instance after a registration that returned a link.
        /// </summary>
        private string TOTPValidationUrl;
        /// <summary>
        /// Set only by SendOtpAsync when the first returned device is ACTIVE, and read by
        /// ValidateOtpAsync; until then it stays null.
        /// </summary>
        private string OtpValidationUrl;

        /// <summary>
        /// TOTP secret.
        /// </summary>
        public string TOTPSecret;

        /// <summary>
        /// QR code image source.
        /// </summary>
        public string QRCodeImgSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="PingOneService"/> class.
        /// </summary>
        public PingOneService()
        {
            // Both collaborators come from the service locator, so they must be registered before
            // this constructor runs.
            AuthenticationService = ServiceLocator.Instance.Resolve<IAuthenticationService>();
            MyAccountService = ServiceLocator.Instance.Resolve<IMyAccountService>();

            // Uses the authenticated client factory, so these requests go out with whatever
            // credentials that factory attaches.
            PingOneAPI = Refit.RestService.For<IPingOneAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        /// <inheritdoc cref="IsUserRegisteredForMFA"/>
        public async Task<Tuple<bool, bool>> IsUserRegisteredForMFA()
        {
            // Declared outside the try so it is in scope for the whole method.
            MAContactResponse contactInfoResponce = null;
            try
            {
                watchTimer.Start();
                bool IsUserRegistered = false;
                contactInfoResponce = await MyAccountService.GetContactInfoAsync(AuthenticationService.UserName);
                // When the contact lookup returns no contact info, nothing in AppConfigStore is
                // updated and the user is reported as unregistered.
                if (contactInfoResponce?.ContactInfo != null)
                {
                    // A null or empty PingOne user id counts as not registered.
                    IsUserRegistered = string.IsNullOrEmpty(contactInfoResponce?.ContactInfo.PingOneUserId) ? false : true;
                    AppConfigStore.PingOneUserID = contactInfoResponce?.ContactInfo.PingOneUserId;
                    // MFA counts as enabled only when both the global and the player flags are
                    // true.
                    AppConfigStore.EnabledMFA = contactInfoResponce.ContactInfo.EnableMfaGlobal && contactInfoResponce.ContactInfo.EnableMfaPlayer;
                }

                // The first item is the MFA-enabled flag and the second is the registration flag;
                // with no contact info, the first item is whatever EnabledMFA already held.
                return new Tuple<bool, bool>(AppConfigStore.EnabledMFA, IsUserRegistered);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("MyAccountService - GetContactInfoAsync");
            }
        }

        /// <inheritdoc cref="CreatePingOneUserAsync"/>
        public async Task<bool> CreatePingOneUserAsync()
        {
            try
            {
                watchTimer.Start();
                // Only the user name is sent; the service assigns the PingOne id.
                PingOneDeviceInfo deviceInfo = new PingOneDeviceInfo
                {
                    UserName = AuthenticationService.UserName,
                };
                var createUser = await PingOneAPI.CreatePingOneUserAsync(deviceInfo);
                if (createUser != null && createUser.PingOneUser != null)
                {
                    // Stores the new id so later device calls can send it.
                    AppConfigStore.PingOneUserID = createUser?.PingOneUser?.Id;
                    return true;
                }

                return false;
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - CreatePingOneUserAsync");
            }
        }

        /// <inheritdoc cref="CheckRegisteredDevicesAsync"/>
        public async Task<Tuple<bool, Device>> CheckRegisteredDevicesAsync()
        {
            try
            {
                Device device = new Device();
                bool IsDeviceRegistered = false;
                watchTimer.Start();
                // Sends the PingOne user id stored earlier, so IsUserRegisteredForMFA or
                // CreatePingOneUserAsync must have set it.
                var checkRegisteredDevices = await PingOneAPI.CheckRegisteredDevicesAsync(AuthenticationService.UserName, AppConfigStore.PingOneUserID);
                if (checkRegisteredDevices?.RegisteredDevices != null)
                {
                    if (checkRegisteredDevices?.RegisteredDevices?.PingOneDevices != null)
                    {
                        var devices = checkRegisteredDevices.RegisteredDevices.PingOneDevices.Devices;
                        // Only the first device in the list is checked. If it is ACTIVE, the
                        // lookup below returns that same first device; otherwise an empty Device
                        // is returned with false.
                        if (devices.Any() && devices.FirstOrDefault().Status == "ACTIVE")
                        {
                            IsDeviceRegistered = true;
                            device = devices.FirstOrDefault(d => d.Status == "ACTIVE");
                        }
                        else
                        {
                            IsDeviceRegistered = false;
                        }
                    }
                }

                return new Tuple<bool, Device>(IsDeviceRegistered, device);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - CheckRegisteredDevicesAsync");
            }
        }

        /// <inheritdoc cref="RegisterDeviceAsync"/>
        public async Task<bool> RegisterDeviceAsync(string phoneNumber)
        {
            try
            {
                watchTimer.Start();
                // Registers an SMS device for the given phone number under the stored PingOne user
                // id.
                PingOneDeviceInfo deviceInfo = new PingOneDeviceInfo
                {
                    UserName = AuthenticationService.UserName,
                    PingOneUserId = AppConfigStore.PingOneUserID,
                    Type = "SMS",
                    PhoneNumber = phoneNumber,
                };
                var registeredDeviceInfo = await PingOneAPI.RegisterDeviceAsync(deviceInfo);
                // Succeeds only when the returned device is already ACTIVE; any other status gives
                // false.
                return registeredDeviceInfo?.Device != null && registeredDeviceInfo?.Device.Status == "ACTIVE";
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - RegisterDeviceAsync");
            }
        }

        /// <inheritdoc cref="RegisterTOTPDeviceAsync"/>
        public async Task<Tuple<string, string>> RegisterTOTPDeviceAsync()
        {
            try
            {
                watchTimer.Start();
                // No phone number is sent for a TOTP device; the response carries the QR code and
                // the secret.
                PingOneDeviceInfo deviceInfo = new PingOneDeviceInfo
                {
                    UserName = AuthenticationService.UserName,
                    PingOneUserId = AppConfigStore.PingOneUserID,
                    Type = "TOTP",
                };
                var registeredInfo = await PingOneAPI.RegisterTOTPDeviceAsync(deviceInfo);
                if (registeredInfo != null && registeredInfo?.TOTPResponse != null)
                {
                    // Keeps the text after the first comma: a QRCodeUrl of "x,y" yields "y" as the
                    // image source.
                    string[] QRCodeImg = registeredInfo.TOTPResponse.QRCodeUrl.Split(',');
                    QRCodeImgSource = QRCodeImg[1];
                    TOTPSecret = registeredInfo.TOTPResponse.secret;
                    TOTPValidationUrl = registeredInfo.TOTPResponse.TOTPLinks?.TOTPCheck?.TOTPValidationUrl;
                }

                // Returns the public fields, so if the response was null the values from an
                // earlier call on this instance (or null) are returned.
                return new Tuple<string, string>(QRCodeImgSource, TOTPSecret);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - RegisterTOTPDeviceAsync");
            }
        }

        /// <inheritdoc cref="ActivateTOTPDeviceAsync"/>
        public async Task<bool> ActivateTOTPDeviceAsync(string code)
        {
            try
            {
                // Posts the link saved by RegisterTOTPDeviceAsync together with the code the user
                // typed.
                TOTPValidateInfo totpValidateInfo = new TOTPValidateInfo
                {
                    ActivateDeviceUrl = TOTPValidationUrl,
                    Otp = code,
                };
                watchTimer.Start();
                var activatedTOTPInfo = await PingOneAPI.ActivateTOTPDeviceAsync(totpValidateInfo);
                if (activatedTOTPInfo.TOTPResponse != null)
                {
                    // The device counts as activated only when the returned status is exactly
                    // "ACTIVE".
                    if (activatedTOTPInfo.TOTPResponse?.status == "ACTIVE")
                    {
                        return true;
                    }
                }

                return false;
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - ActivateTOTPDeviceAsync");
            }
        }

        /// <inheritdoc cref="DeleteDeviceAsync"/>
        public async Task<HttpResponseMessage> DeleteDeviceAsync(string DeviceId)
        {
            try
            {
                watchTimer.Start();
                // Identifies the device by user name, PingOne user id and device id.
                PingOneDeviceInfo deviceInfo = new PingOneDeviceInfo
                {
                    UserName = AuthenticationService.UserName,
                    PingOneUserId = AppConfigStore.PingOneUserID,
                    DeviceId = DeviceId,
                };
                // The raw HTTP response is handed back, so the caller decides what its status code
                // means.
                return await PingOneAPI.DeleteDeviceAsync(deviceInfo);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - DeleteDeviceAsync");
            }
        }

        /// <inheritdoc cref="SendOtpAsync"/>
        public async Task<bool> SendOtpAsync()
        {
            try
            {
                bool IsOtpSent = false;
                // Only the user name is sent, and the service chooses where the code goes.
                PingOneDeviceInfo deviceInfo = new PingOneDeviceInfo
                {
                    UserName = AuthenticationService.UserName,
                };
                watchTimer.Start();
                var otpInfo = await PingOneAPI.SendOtpAsync(deviceInfo);
                if (otpInfo?.OTPResponse?.PingOneDevices != null)
                {
                    if (otpInfo.OTPResponse.PingOneDevices.Devices != null && otpInfo.OTPResponse.PingOneDevices.Devices.Any())
                    {
                        // Only the first listed device decides the result, and the check link is
                        // saved only when that device is ACTIVE.
                        if (otpInfo.OTPResponse.PingOneDevices.Devices[0].Status == "ACTIVE")
                        {
                            OtpValidationUrl = otpInfo.OTPResponse._links?.OtpCheck?.OtpValidationUrl;
                            IsOtpSent = true;
                        }
                        else
                        {
                            IsOtpSent = false;
                        }
                    }
                }

                return IsOtpSent;
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - SendOtpAsync");
            }
        }

        /// <inheritdoc cref="ValidateOtpAsync"/>
        public async Task<Tuple<bool, string, int>> ValidateOtpAsync(string otpCode)
        {
            try
            {
                string validationMsg = string.Empty;
                // Stays 0 when the response has no details, so a plain failure reports no
                // remaining attempts.
                int otpAttemptRemaining = 0;
                bool IsValidOtpCode = false;
                ValidateOTPInfo validateOTPInfo = new ValidateOTPInfo
                {
                    UserName = AuthenticationService.UserName,
                    OtpValidationUrl = OtpValidationUrl,
                    OtpCode = otpCode,
                };
                watchTimer.Start();
                var validateOptInfo = await PingOneAPI.ValidateOtpAsync(validateOTPInfo);
                if (validateOptInfo != null)
                {
                    // Only the status "COMPLETED" marks the code as valid.
                    IsValidOtpCode = validateOptInfo?.ValidateOTP?.Status == "COMPLETED";

                    // A response without ValidateOTP data skips this block and keeps the defaults.
                    if (validateOptInfo.ValidateOTP?.Details != null && validateOptInfo.ValidateOTP.Details.Any())
                    {
                        validationMsg = validateOptInfo?.ValidateOTP?.Details?[0].message;
                        // Uses the first detail only, and falls back to 3 when it has no
                        // innerError; details [{message "Invalid", innerError {attemptsRemaining
                        // 2}}] give (false, "Invalid", 2).
                        otpAttemptRemaining = validateOptInfo.ValidateOTP.Details[0].OTPAttemptCount != null ? validateOptInfo.ValidateOTP.Details[0].OTPAttemptCount.attemptsRemaining : 3;
                    }
                }

                // The tuple holds the validity flag, the message and the remaining-attempts count.
                return new Tuple<bool, string, int>(IsValidOtpCode, validationMsg, otpAttemptRemaining);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - ValidateOtpAsync");
            }
        }

        /// <inheritdoc cref="GetPingOneAuditAsync"/>
        public async Task<PingOneAudit> GetPingOneAuditAsync()
        {
            try
            {
                watchTimer.Start();
                var userDetails = await PingOneAPI.GetPingOneAuditAsync(AuthenticationService.UserName);
                if (userDetails != null)
                {
                    // The audit is returned only when AuthResult is exactly "Success"; any other
                    // result or a missing audit gives null.
                    if (userDetails?.PingOneAudit?.AuthResult == "Success")
                    {
                        return userDetails.PingOneAudit;
                    }
                }

                return null;
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - GetPingOneAuditAsync");
            }
        }

        /// <inheritdoc cref="GetCountryCodesAsync"/>
        public async Task<ObservableRangeCollection<QUATEZOCheckMenuItem>> GetCountryCodesAsync()
        {
            try
            {
                // An empty collection is returned rather than null when the service sends nothing.
                ObservableRangeCollection<QUATEZOCheckMenuItem> CountryCodesData = new ObservableRangeCollection<QUATEZOCheckMenuItem>();
                watchTimer.Start();
                var countryCodes = await PingOneAPI.GetCountryCodesAsync();
                if (countryCodes != null)
                {
                    if (countryCodes.CountryCodes.Any())
                    {
                        countryCodes.CountryCodes.ForEach(items =>
                        {
                            // Each code's Key is kept as Key and its Value becomes the menu item's
                            // Title, in the order the service returned them.
                            CountryCodesData.Add(new QUATEZOCheckMenuItem() { Key = items.Key, Title = items.Value });
                        });
                    }
                }

                return CountryCodesData;
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - GetCountryCodesAsync");
            }
        }

        /// <inheritdoc cref="GetMfaAppContent"/>
        public async Task<PingOneAppContent> GetMfaAppContent()
        {
            try
            {
                // Resets the shared content to an empty object before the request, so a null
                // response leaves non-null empty content in AppSettings, and so does a request
                // that throws.
                AppSettings.PingOneAppContent = new PingOneAppContent();
                watchTimer.Start();
                var appContent = await PingOneAPI.GetMfaAppContent();
                if (appContent != null && appContent.PingOneAppContent != null)
                {
                    AppSettings.PingOneAppContent = appContent.PingOneAppContent;
                }

                // Returns the same object now held in AppSettings, never null.
                return AppSettings.PingOneAppContent;
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("PingOneService - GetMfaAppContent");
            }
        }
    }
}
