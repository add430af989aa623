/*
 * Envelope for a social links read: Content becomes SocialInfo and Data is kept as an untyped
 * object.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class MASocialResponse
    {
        [JsonPropertyName("Content")]
        public SocialInfo SocialInfo { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
