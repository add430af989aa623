/*
 * Wraps the token data read from the JSON "Data" property.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.CarbonTracker
{
    public class JWTTokenResponse
    {
        [JsonPropertyName("Data")]
        public JWTTokenData TokenData { get; set; }
    }
}
