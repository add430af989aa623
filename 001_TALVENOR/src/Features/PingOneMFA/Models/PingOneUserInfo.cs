namespace TALVENOR.Features.PingOneMFA.Models
{
    using System.Text.Json.Serialization;

    /// <summary>
    /// Represents Ping One User Response.
    /// </summary>
    public class PingOneUserResponse
    {
        /// <summary>
        /// Gets or sets the User model.
        /// </summary>
        [JsonPropertyName("Data")]
        public PingOneUser PingOneUser { get; set; }
    }

    /// <summary>
    /// Represents Ping One User.
    /// </summary>
    public class PingOneUser
    {
        /// <summary>
        /// Gets or sets the Ping One Id.
        /// </summary>
        [JsonPropertyName("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user enabled or not .
        /// </summary>
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the MFA enabled or not .
        /// </summary>
        [JsonPropertyName("mfaEnabled")]
        public bool MFAEnabled { get; set; }
    }
}
