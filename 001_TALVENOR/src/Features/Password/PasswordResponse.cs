namespace TALVENOR.Features.Password
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// Reset Password Response class.
    /// </summary>
    public class PasswordResponse
    {
        /// <summary>
        /// Gets or sets the Content.
        /// </summary>
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        /// <summary>
        /// Gets or sets the Password data.
        /// </summary>
        [JsonPropertyName("Data")]
        public ResetPasswordData PasswordData { get; set; }
    }

    /// <summary>
    /// Represents Reset Password.
    /// </summary>
    public class ResetPasswordData
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        [JsonPropertyName("ResetPasswordEmailSent")]
        public bool Result { get; set; }
    }
}
