namespace TALVENOR.Features.PingOneMFA.Models
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// Represents Ping One TOTP Info.
    /// </summary>
    public class PingOneTOTPInfo
    {
        /// <summary>
        /// Gets or sets the TOTP response.
        /// </summary>
        [JsonPropertyName("Data")]
        public TOTPResponse TOTPResponse { get; set; }
    }

    /// <summary>
    /// Represents the Ping One TOTP Response.
    /// </summary>
    public class TOTPResponse
    {
        /// <summary>
        /// Gets or sets the TOTP Links.
        /// </summary>
        [JsonPropertyName("_links")]
        public TOTPLinks TOTPLinks { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// Gets or sets the secret.
        /// </summary>
        public string secret { get; set; }

        /// <summary>
        /// Gets or sets the QR Code URL.
        /// </summary>
        public string QRCodeUrl { get; set; }
    }

    /// <summary>
    /// Represents Ping One TOTP Links.
    /// </summary>
    public class TOTPLinks
    {
        /// <summary>
        /// Gets or sets the TOTP Check.
        /// </summary>
        [JsonPropertyName("device.activate")]
        public TOTPCheck TOTPCheck { get; set; }
    }

    /// <summary>
    /// Represents Ping One TOTP Check.
    /// </summary>
    public class TOTPCheck
    {
        /// <summary>
        /// Gets or sets the TOTP Validation URL.
        /// </summary>
        [JsonPropertyName("href")]
        public string TOTPValidationUrl { get; set; }
    }

    /// <summary>
    /// Represents TOTP Validate Info.
    /// </summary>
    public class TOTPValidateInfo
    {
        /// <summary>
        /// Gets or sets the Activate Device Url.
        /// </summary>
        public string ActivateDeviceUrl { get; set; }

        /// <summary>
        /// Gets or sets the Otp Code.
        /// </summary>
        public string Otp { get; set; }
    }
}
