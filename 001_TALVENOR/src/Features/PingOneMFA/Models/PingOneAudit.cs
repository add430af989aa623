namespace TALVENOR.Features.PingOneMFA.Models
{
    using System;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Represents Ping One Audit Response.
    /// </summary>
    public class PingOneAuditResponse
    {
        /// <summary>
        /// Gets or sets the Ping one audit.
        /// </summary>
        [JsonPropertyName("Data")]
        public PingOneAudit PingOneAudit { get; set; }
    }

    /// <summary>
    /// Represents Ping One Audit Model.
    /// </summary>
    public class PingOneAudit
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [JsonPropertyName("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        [JsonPropertyName("userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the auth result.
        /// </summary>
        [JsonPropertyName("authResult")]
        public string AuthResult { get; set; }

        /// <summary>
        /// Gets or sets the auth type.
        /// </summary>
        [JsonPropertyName("authType")]
        public string AuthType { get; set; }

        /// <summary>
        /// Gets or sets the audit date time.
        /// </summary>
        [JsonPropertyName("auditDateTime")]
        public DateTime AuditDateTime { get; set; }

        /// <summary>
        /// Gets or sets the remote ip.
        /// </summary>
        [JsonPropertyName("remoteIp")]
        public object RemoteIp { get; set; }

        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        [JsonPropertyName("client")]
        public string Client { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether enforce mfa.
        /// </summary>
        [JsonPropertyName("enforceMfa")]
        public bool EnforceMfa { get; set; }
    }
}
