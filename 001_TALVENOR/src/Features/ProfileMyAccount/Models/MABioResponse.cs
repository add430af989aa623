/*
 * Envelope for a bio read: the Content object becomes BioInfo and Data is kept as an untyped
 * object.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfileMyAccount.Models
{
    public class MABioResponse
    {
        [JsonPropertyName("Content")]
        public BioInfo BioInfo { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
