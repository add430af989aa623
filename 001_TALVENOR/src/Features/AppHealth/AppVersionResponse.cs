/*
 * Envelope for the version-check response, whose Data field holds an AppHealthStatus.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.AppHealth
{
    public class AppVersionResponse
    {
        [JsonPropertyName("Data")]
        public AppHealthStatus Status { get; set; }
    }
}
