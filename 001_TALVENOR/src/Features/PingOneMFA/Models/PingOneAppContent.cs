namespace TALVENOR.Features.PingOneMFA.Models
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// Ping One app MFA content class.
    /// </summary>
    public class PingOneAppContent
    {
        /// <summary>
        /// Gets or sets the already registered.
        /// </summary>
        [JsonPropertyName("AlreadyRegistered")]
        public string AlreadyRegistered { get; set; }

        /// <summary>
        /// Gets or sets the Instructions.
        /// </summary>
        [JsonPropertyName("Instructions")]
        public string Instructions { get; set; }

        /// <summary>
        /// Gets or sets the validator message.
        /// </summary>
        [JsonPropertyName("ValidatorMessage")]
        public string ValidatorMessage { get; set; }

        /// <summary>
        /// Gets or sets the error phone number message.
        /// </summary>
        [JsonPropertyName("ErrorPhoneNumber")]
        public string ErrorPhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the error TOTP validation message.
        /// </summary>
        [JsonPropertyName("ErrorTotpValidation")]
        public string ErrorTotpValidation { get; set; }

        /// <summary>
        /// Gets or sets the no device message.
        /// </summary>
        [JsonPropertyName("NoDevice")]
        public string NoDevice { get; set; }

        /// <summary>
        /// Gets or sets the otp sms message.
        /// </summary>
        [JsonPropertyName("OtpSmsMessage")]
        public string OtpSmsMessage { get; set; }

        /// <summary>
        /// Gets or sets the otp TOTP message.
        /// </summary>
        [JsonPropertyName("OtpTotpMessage")]
        public string OtpTotpMessage { get; set; }

        /// <summary>
        /// Gets or sets the error attempts message.
        /// </summary>
        [JsonPropertyName("ErrorAttempts")]
        public string ErrorAttempts { get; set; }

        /// <summary>
        /// Gets or sets the resend otp text.
        /// </summary>
        [JsonPropertyName("ResendOtpText")]
        public string ResendOtpText { get; set; }
    }

    /// <summary>
    /// Represents Ping One App Content Response.
    /// </summary>
    public class PingOneAppContentResponse
    {
        /// <summary>
        /// Gets or sets the Ping One App content.
        /// </summary>
        [JsonPropertyName("Data")]
        public PingOneAppContent PingOneAppContent { get; set; }
    }
}
