/*
 * Envelope for the maintenance response, whose Data field holds a MaintenanceStatus.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.AppHealth
{
    public class AppMaintenanceResponse
    {
        [JsonPropertyName("Data")]
        public MaintenanceStatus Status { get; set; }
    }
}
