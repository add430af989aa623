/*
 * Maps the OFX content block: a summary, an under-18 contact text, register and login links, light
 * and dark logos, a grace flag and a mobile summary.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class OFXDetails
    {
        [JsonPropertyName("Summary")]
        public string Summary { get; set; }

        [JsonPropertyName("U18PlayersContactText")]
        public string U18PlayersInfoText { get; set; }

        [JsonPropertyName("OFXRegisterLink")]
        public string OFXRegisterLink { get; set; }

        [JsonPropertyName("OFXLoginLink")]
        public string OFXLoginLink { get; set; }
        
        [JsonPropertyName("ATPOFXLogoLight")]
        public string ATPOFXLogoLight { get; set; }
        
        [JsonPropertyName("ATPOFXLogoDark")]
        public string ATPOFXLogoDark { get; set; }
        
        /// <summary>
        /// Several property names differ from their JSON keys: ShowSkip reads
        /// IsOFXRegistrationGrace, TripWireInfoMsg reads SummaryForMobileApp and U18PlayersInfoText
        /// reads U18PlayersContactText, so search by JSON key when changing the contract.
        /// </summary>
        [JsonPropertyName("IsOFXRegistrationGrace")]
        public bool ShowSkip { get; set; }
        
        [JsonPropertyName("SummaryForMobileApp")]
        public string TripWireInfoMsg { get; set; }
    }
}
