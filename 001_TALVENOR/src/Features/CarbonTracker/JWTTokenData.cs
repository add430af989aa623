/*
 * Holds the token string read from the JSON "tok" property.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.CarbonTracker
{
    public class JWTTokenData
    {
        [JsonPropertyName("tok")]
        public string JWTToken { get; set; }
    }
}
