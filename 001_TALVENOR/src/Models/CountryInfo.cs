/*
 * Describes one country entry read from JSON, with each property bound to the same-named key.
 * CountryService loads lists of these from embedded country files.
 */
using System.Text.Json.Serialization;
using Refit;

namespace TALVENOR.Models
{
    public class CountryInfo
    {
        [JsonPropertyName("CountryId")]
        public string CountryId { get; set; }

        [JsonPropertyName("TranslatedCountryId")]
        public string TranslatedCountryId { get; set; }

        [JsonPropertyName("CountryName")]
        public string CountryName { get; set; }

        [JsonPropertyName("Region")]
        public string Region {  get; set; }

        [JsonPropertyName("IsoCountryCode")]
        public string IsoCountryCode { get; set; }
    }
}
