/*
 * Wraps a SessionInfo that the JSON carries under the "Data" key.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.TripWire
{
    public class TripWireResponse
    {
        [JsonPropertyName("Data")]
        public SessionInfo UserSession { get; set; }
    }
}
