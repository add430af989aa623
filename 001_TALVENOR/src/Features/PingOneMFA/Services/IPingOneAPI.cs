/*
 * Refit contract for the gateway's multi-factor calls. It covers creating the member's MFA user;
 * checking, registering and deleting devices; TOTP registration and activation; sending and
 * validating one-time codes; and reading the audit, country codes and texts.
 */
using System.Net.Http;
using System.Threading.Tasks;
using TALVENOR.Features.PingOneMFA.Models;
using Refit;

namespace TALVENOR.Features.PingOneMFA.Services
{
    /// <summary>
    /// MFA calls, proxied by the gateway, all with bearer auth. Writes post a JSON body; the links
    /// the gateway returns are echoed back in later bodies.
    /// </summary>
    public interface IPingOneAPI
    {
        /// <summary>
        /// User creation and most device writes below post the same PingOneDeviceInfo shape, filled
        /// differently per call.
        /// </summary>
        [Post("/api/gateway/pingone/createuser")]
        [Headers("Authorization: Bearer")]
        Task<PingOneUserResponse> CreatePingOneUserAsync([Body(BodySerializationMethod.Serialized)] PingOneDeviceInfo PingOneUserInfo);

        /// <summary>
        /// Both the user name and the MFA user id go as query parameters.
        /// </summary>
        [Get("/api/gateway/pingone/devices")]
        [Headers("Authorization: Bearer")]
        Task<RegisteredDevicesResponse> CheckRegisteredDevicesAsync([AliasAs("username")] string userName,
            [AliasAs("pingoneuserid")] string pingOneUserId);

        /// <summary>
        /// Registering a phone device returns RegisterDevice, not a generic response.
        /// </summary>
        [Post("/api/gateway/pingone/registerdevice")]
        [Headers("Authorization: Bearer")]
        Task<RegisterDevice> RegisterDeviceAsync([Body(BodySerializationMethod.Serialized)] PingOneDeviceInfo PingOneDeviceInfoRequest);

        /// <summary>
        /// Registration and activation return the same PingOneTOTPInfo type; activation posts
        /// TOTPValidateInfo instead of device info.
        /// </summary>
        [Post("/api/gateway/pingone/registertotp")]
        [Headers("Authorization: Bearer")]
        Task<PingOneTOTPInfo> RegisterTOTPDeviceAsync([Body(BodySerializationMethod.Serialized)] PingOneDeviceInfo PingOneDeviceInfoRequest);

        [Post("/api/gateway/pingone/activatetotp")]
        [Headers("Authorization: Bearer")]
        Task<PingOneTOTPInfo> ActivateTOTPDeviceAsync([Body(BodySerializationMethod.Serialized)] TOTPValidateInfo TOTPValidateInfoRequest);

        /// <summary>
        /// Returns the raw response; the caller checks its status code.
        /// </summary>
        [Post("/api/gateway/pingone/deletedevice")]
        [Headers("Authorization: Bearer")]
        Task<HttpResponseMessage> DeleteDeviceAsync([Body(BodySerializationMethod.Serialized)] PingOneDeviceInfo PingOneDeviceInfoRequest);

        /// <summary>
        /// Sending a code posts device info; validating it posts ValidateOTPInfo and gets a
        /// ValidateOTPResponse back.
        /// </summary>
        [Post("/api/gateway/pingone/sendotp")]
        [Headers("Authorization: Bearer")]
        Task<PingOneOTPInfo> SendOtpAsync([Body(BodySerializationMethod.Serialized)] PingOneDeviceInfo PingOneUserInfo);

        [Post("/api/gateway/pingone/validateotp")]
        [Headers("Authorization: Bearer")]
        Task<ValidateOTPResponse> ValidateOtpAsync([Body(BodySerializationMethod.Serialized)] ValidateOTPInfo ValidateOTPInfoRequest);

        /// <summary>
        /// The audit is read by user name alone, and the country codes and texts take no arguments.
        /// </summary>
        [Get("/api/gateway/pingone/audit")]
        [Headers("Authorization: Bearer")]
        Task<PingOneAuditResponse> GetPingOneAuditAsync([AliasAs("username")] string userName);

        [Get("/api/gateway/pingone/countrycodes")]
        [Headers("Authorization: Bearer")]
        Task<CountryCodesResponse> GetCountryCodesAsync();

        [Get("/api/gateway/pingone/appcontent")]
        [Headers("Authorization: Bearer")]
        Task<PingOneAppContentResponse> GetMfaAppContent();
    }
}
