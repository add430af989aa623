/*
 * Maps the JSON's Content field to ProfileInfo and keeps Data untyped as object.
 */
namespace TALVENOR.Features.Profile
{
    public class ProfileResponse
    {
        [System.Text.Json.Serialization.JsonPropertyName("Content")]
        public ProfileInfo ProfileInfo { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
