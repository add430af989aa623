using System;
using System.Net.Http;
using System.Threading.Tasks;
using TALVENOR.Features.PingOneMFA.Models;
using TALVENOR.Models;
using TALVENOR.Utils;

namespace TALVENOR.Features.PingOneMFA.Services
{
    /// <summary>
    /// MFA for the signed-in member: enrolment, devices, one-time codes and the MFA texts.
    /// </summary>
    public interface IPingOneService
    {
        /// <summary>
        /// Item1: MFA is enabled for the member; Item2: the member has a PingOne user.
        /// </summary>
        Task<Tuple<bool, bool>> IsUserRegisteredForMFA();

        Task<bool> CreatePingOneUserAsync();

        /// <summary>
        /// Item1: a device is registered; Item2: the first device.
        /// </summary>
        Task<Tuple<bool, Device>> CheckRegisteredDevicesAsync();

        Task<bool> RegisterDeviceAsync(string phoneNumber);

        /// <summary>
        /// Item1: the QR code image source; Item2: the TOTP secret.
        /// </summary>
        Task<Tuple<string, string>> RegisterTOTPDeviceAsync();

        Task<bool> ActivateTOTPDeviceAsync(string code);

        Task<HttpResponseMessage> DeleteDeviceAsync(string DeviceId);

        Task<bool> SendOtpAsync();

        /// <summary>
        /// Item1: the code was accepted; Item2: the message; Item3: the attempts remaining.
        /// </summary>
        Task<Tuple<bool, string, int>> ValidateOtpAsync(string otpCode);

        Task<PingOneAudit> GetPingOneAuditAsync();

        Task<ObservableRangeCollection<QUATEZOCheckMenuItem>> GetCountryCodesAsync();

        Task<PingOneAppContent> GetMfaAppContent();
    }
}
