/*
 * Wraps the partner save result read from the JSON "Data" property.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Partner
{
    public class SubmitPartnerResponse
    {
        [JsonPropertyName("Data")]
        public SubmitPartnerData SubmitPartnerData { get; set; }
    }
}
