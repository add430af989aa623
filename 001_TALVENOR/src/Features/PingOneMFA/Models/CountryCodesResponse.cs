namespace TALVENOR.Features.PingOneMFA.Models
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Country codes response.
    /// </summary>
    public class CountryCodesResponse
    {
        /// <summary>
        /// Gets or sets the list of country codes.
        /// </summary>
        [JsonPropertyName("Data")]
        public List<CountryCodes> CountryCodes { get; set; }
    }

    /// <summary>
    /// Represents Country Codes.
    /// </summary>
    public class CountryCodes
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        [JsonPropertyName("Key")]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        [JsonPropertyName("Value")]
        public string Value { get; set; }
    }
}
