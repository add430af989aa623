/*
 * Maintenance flag and message. Status stays false when it is absent from the JSON.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.AppHealth
{
    public class MaintenanceStatus
    {
        public bool Status { get; set; } = false;
        public string Message { get; set; }
    }
}
