/*
 * Carries the player age check from the JSON "ValidPlayerAge" property.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class OFXData
    {
        [JsonPropertyName("ValidPlayerAge")]
        public bool ValidPlayerAge { get; set; }
    }
}
