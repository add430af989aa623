/*
 * Form fields sent to the TIU service, with snake_case JSON names for the player id, public key
 * and signature.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.TripWire.Model
{
    public class TippStatusRequest
    {
        [JsonPropertyName("player_id")]
        public string PlayerId { get; set; }
        [JsonPropertyName("public_key")]
        public string PublicKey { get; set; }
        [JsonPropertyName("signature")]
        public string Signature { get; set; }
     
    }
}
