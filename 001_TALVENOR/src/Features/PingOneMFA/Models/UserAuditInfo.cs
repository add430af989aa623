namespace TALVENOR.Features.PingOneMFA.Models
{
    /// <summary>
    /// Represents user audit info.
    /// </summary>
    public class UserAuditInfo
    {
        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// Gets or sets the client IP.
        /// </summary>
        public string ClientIp { get; set; }
    }
}
