/*
 * Photo payload read back from the account service, with the picture carried as a Base64 string
 * under PhotoBase64 rather than as raw bytes.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class PhotoInfo
    {
        [JsonPropertyName("UserName")]
        public string UserName { get; set; }

        [JsonPropertyName("Description")]
        public string Description { get; set; }

        [JsonPropertyName("PhotoBase64")]
        public string ImageBase64String { get; set; }
    }
}
