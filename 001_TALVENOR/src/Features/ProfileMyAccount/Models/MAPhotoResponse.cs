/*
 * Envelope for a photo read: Content becomes PhotoInfo, which holds the image as a Base64 string,
 * and Data stays untyped.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class MAPhotoResponse
    {
        [JsonPropertyName("Content")]
        public PhotoInfo PhotoInfo { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
