/*
 * Pairs financial and contact data; the JSON keys FinancialInformation and ContactInformation
 * differ from the property names.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class PMBankDetails
    {
        [JsonPropertyName("FinancialInformation")]
        public FinancialInfo FinancialInfo { get; set; }

        [JsonPropertyName("ContactInformation")]
        public ContactInfo ContactInfo { get; set; }
    }
}
