/*
 * Player record read from JSON, where some properties take differently named keys, such as NatlId
 * for CountryCode and Active for Status. It also derives two display values each time they are
 * read.
 */
using TALVENOR.Converters;
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Players
{
    public class Player
    {
        [JsonPropertyName("PlayerId")]
        public string PlayerId { get; set; }

        [JsonPropertyName("FirstName")]
        public string FirstName { get; set; }

        [JsonPropertyName("LastName")]
        public string LastName { get; set; }

        [JsonPropertyName("NatlId")]
        public string CountryCode { get; set; }

        [JsonPropertyName("PlayerHeadshotUrl")]
        public string HeadshotUrl { get; set; }

        [JsonPropertyName("Active")]
        [JsonConverter(typeof(StringToEnumConverter<PlayerStatus>))]
        public PlayerStatus Status { get; set; }

        /// <summary>
        /// Uses only the last name when FirstName is null or empty.
        /// </summary>
        [JsonIgnore]
        public string DisplayName => string.IsNullOrEmpty(FirstName) ? LastName : $"{FirstName.Substring(0, 1)}. {LastName}";

        /// <summary>
        /// Trims and lowercases the country code, so " ESP " gives "esp"; a null or empty code
        /// gives "missing".
        /// </summary>
        [JsonIgnore]
        public string FlagResourceId => string.IsNullOrEmpty(CountryCode) ? "missing" : CountryCode.Trim().ToLower();
    }
}
