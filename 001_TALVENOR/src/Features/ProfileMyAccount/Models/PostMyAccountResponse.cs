/*
 * Shared envelope for the bio, contact, photo and social posts; MyAccountService treats a null
 * response or null Content as failure.
 */
using TALVENOR.Features.Common;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class PostMyAccountResponse
    {
        [JsonPropertyName("Content")]
        public PostInfoResult InfoResult { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
