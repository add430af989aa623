/*
 * Update details from the version check. Only Message is read from JSON, from OptionalText.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.AppHealth
{
    public class AppHealthStatus
    {
        [JsonIgnore]
        public bool IsUpdateForApp { get; set; }
        [JsonIgnore]
        public bool IsForcedUpdate { get; set; }

        [JsonPropertyName("OptionalText")]
        public string Message { get; set; }
    }
}
