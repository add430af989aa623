using System.Text.Json.Serialization;

namespace TALVENOR.Features.Config
{
    /// <summary>
    /// Global settings as the backend sends them: {"AppSettings": {"CurrentEventYear": 2024}}.
    /// </summary>
    public class GlobalSettingsResponse
    {
        [JsonPropertyName("AppSettings")]
        public AppConfig AppSettings { get; set; }
    }

    public class AppConfig
    {
        [JsonPropertyName("CurrentEventYear")]
        public int CurrentEventYear { get; set; }
    }
}
