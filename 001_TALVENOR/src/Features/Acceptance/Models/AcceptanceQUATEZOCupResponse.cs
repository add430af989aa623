/*
 * System.Text.Json response model; Content maps to the acceptance details while Data stays an
 * untyped object.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance.Models
{
    public class AcceptanceQUATEZOCupResponse
    {
        [JsonPropertyName("Content")]
        public QUATEZOCupAcceptanceDetails QUATEZOCupAcceptanceDetails { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
