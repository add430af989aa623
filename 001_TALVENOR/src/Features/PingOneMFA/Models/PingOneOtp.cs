namespace TALVENOR.Features.PingOneMFA.Models
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Represents Ping One OTP Info.
    /// </summary>
    public class PingOneOTPInfo
    {
        /// <summary>
        /// Gets or sets the OTP response.
        /// </summary>
        [JsonPropertyName("Data")]
        public OTPResponse OTPResponse { get; set; }
    }

    /// <summary>
    /// Represents OTP Response.
    /// </summary>
    public class OTPResponse
    {
        /// <summary>
        /// Gets or sets the devices.
        /// </summary>
        [JsonPropertyName("_embedded")]
        public PingOneDevices PingOneDevices { get; set; }

        /// <summary>
        /// Gets or sets the links.
        /// </summary>
        public Links _links { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public string status { get; set; }
    }

    /// <summary>
    /// Represents OTP Links.
    /// </summary>
    public class Links
    {
        /// <summary>
        /// Gets or sets the otp check.
        /// </summary>
        [JsonPropertyName("otp.check")]
        public OtpCheck OtpCheck { get; set; }
    }

    /// <summary>
    /// Represents OTP check.
    /// </summary>
    public class OtpCheck
    {
        /// <summary>
        /// Gets or sets the Otp Validation URL.
        /// </summary>
        [JsonPropertyName("href")]
        public string OtpValidationUrl { get; set; }
    }

    /// <summary>
    /// Represents Validate OTP Response.
    /// </summary>
    public class ValidateOTPResponse
    {
        /// <summary>
        /// Gets or sets the validate otp.
        /// </summary>
        [JsonPropertyName("Data")]
        public ValidateOTP ValidateOTP { get; set; }
    }

    /// <summary>
    /// Represents Validate Otp.
    /// </summary>
    public class ValidateOTP
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [JsonPropertyName("status")]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        [JsonPropertyName("message")]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the details.
        /// </summary>
        [JsonPropertyName("details")]
        public List<OTPDetails> Details { get; set; }
    }

    /// <summary>
    /// Represents OTP Details.
    /// </summary>
    public class OTPDetails
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        public string target { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// Gets or sets the OTP attempt count.
        /// </summary>
        [JsonPropertyName("innerError")]
        public OTPAttemptCount OTPAttemptCount { get; set; }
    }

    /// <summary>
    /// Represents OTP attempts.
    /// </summary>
    public class OTPAttemptCount
    {
        /// <summary>
        /// Gets or sets the attempts remaining.
        /// </summary>
        public int attemptsRemaining { get; set; }
    }

    /// <summary>
    /// Represents valid OTP info.
    /// </summary>
    public class ValidateOTPInfo
    {
        /// <summary>
        /// Gets or sets the userName.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the Otp Validation URL.
        /// </summary>
        public string OtpValidationUrl { get; set; }

        /// <summary>
        /// Gets or sets the Otp code.
        /// </summary>
        public string OtpCode { get; set; }
    }
}
