/*
 * Holds a user's social media handles and website as plain strings, read through MASocialResponse
 * and sent whole by PostSocialInfoAsync.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class SocialInfo
    {
        [JsonPropertyName("UserName")]
        public string UserName { get; set; }

        [JsonPropertyName("Facebook")]
        public string Facebook { get; set; }

        [JsonPropertyName("Twitter")]
        public string Twitter { get; set; }

        [JsonPropertyName("Instagram")]
        public string Instagram { get; set; }

        [JsonPropertyName("Website")]
        public string Website { get; set; }
    }
}
