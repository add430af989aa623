/*
 * Envelope for the bank details call: Content is left untyped and the payload sits under the Data
 * key.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class PMBankDetailsResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }
        [JsonPropertyName("Data")]
        public PMBankDetails PMBankDetailsData { get; set; }
    }
}
