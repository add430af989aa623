/*
 * Maps a response whose "Content" holds the OFX texts and links and whose "Data" holds the age
 * check.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class OFXBankDetailsResponse
    {
        [JsonPropertyName("Content")]
        public OFXDetails OFXDetails { get; set; }
        [JsonPropertyName("Data")]
        public OFXData OFXData { get; set; }
    }
}
