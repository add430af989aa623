/*
 * Holds a player profile read from JSON, with each property mapped to its JSON key, plus three
 * ignored properties that turn stored fields into display values: a lowercase flag resource id, an
 * image decoded from the base64 photo, and a prize money string.
 */
using TALVENOR.Features.ProfilePrizeMoney.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Serialization;
using Xamarin.Forms;

namespace TALVENOR.Features.Profile
{
    public class ProfileInfo
    {
        [JsonPropertyName("Username")]
        public string UserName { get; set; }
        [JsonPropertyName("PhotoBase64")]
        public string ImageBase64String { get; set; }
        [JsonPropertyName("Firstname")]
        public string Firstname { get; set; }
        [JsonPropertyName("Lastname")]
        public string Lastname { get; set; }
        [JsonPropertyName("CountryCode")]
        public string CountryCode { get; set; }
        [JsonPropertyName("Status")]
        public string Status { get; set; }
        [JsonPropertyName("PrizeMoney")]
        public double? PrizeMoney { get; set; }
        /// <summary>
        /// The JSON key is plural "Rankings" but binds to a single PlayerRanking object.
        /// </summary>
        [JsonPropertyName("Rankings")]
        public PlayerRanking Ranking { get; set; }
        [JsonPropertyName("TeamMembers")]
        public List<TeamMemberInfo> TeamMembers { get; set; }
        [JsonPropertyName("Currency")]
        public Currency? Currency { get; set; }

        /// <summary>
        /// Stays null when CountryCode is null; lowercasing uses the current culture.
        /// </summary>
        [JsonIgnore]
        public string CountryFlagResourceId => CountryCode?.ToLower();
        /// <summary>
        /// Decoding runs inside the stream factory, so it happens only when that delegate is
        /// called, and a null ImageBase64String makes Convert.FromBase64String throw there.
        /// </summary>
        [JsonIgnore]
        public ImageSource ImageSource => ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(ImageBase64String)));
        /// <summary>
        /// Any Currency other than EUR, including null, shows "$". A null PrizeMoney formats as
        /// empty, giving just the sign; 1234567.8 gives "€1,234,568" in an English culture.
        /// </summary>
        [JsonIgnore]
        public string PrizeMoneyDisplay => $"{(Currency == ProfilePrizeMoney.Models.Currency.EUR ? "€" : "$")}{PrizeMoney:N0}";
    }
}
