/*
 * Models the TIU service reply that TippService.GetTippDataFromTiu returns. The top level holds a
 * status flag, a status code and error text. The payload holds the player's status, two dates and
 * nested validation data.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.TripWire.Model
{
    public class TippTrainingDetails
    {
        [JsonPropertyName("status")]
        public bool Status { get; set; }

        [JsonPropertyName("status_code")]
        public int StatusCode { get; set; }

        [JsonPropertyName("error")]
        public string Error { get; set; }

        [JsonPropertyName("payload")]
        public TippTrainingDetailsPayload Payload { get; set; }
    }

    public class TippTrainingDetailsPayload
    {
        [JsonPropertyName("player_status")]
        public string PlayerStatus { get; set; }

        /// <summary>
        /// Dates stay as the raw strings from the response and are not parsed here.
        /// </summary>
        [JsonPropertyName("last_completed")]
        public string LastCompleted { get; set; }

        [JsonPropertyName("date_registered")]
        public string DateRegistered { get; set; }

        [JsonPropertyName("player_validation_data")]
        public PlayerValidationData PlayerValidationData { get; set; }
    }

    public class PlayerValidationData
    {
        /// <summary>
        /// The lower-case property names bind to the JSON keys "reason" and "code".
        /// </summary>
        [JsonPropertyName("reason")]
        public string reason { get; set; }

        [JsonPropertyName("code")]
        public int code { get; set; }
    }

}
