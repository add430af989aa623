/*
 * Each JSON field maps to a property through JsonPropertyName. Every JsonIgnore member is either
 * computed from those fields or set by the page after loading, so none of them is read from or
 * written to JSON.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance
{
    /// <summary>
    /// One row of an acceptance list: a player (singles) or a team (doubles). The cut-line flags
    /// and the alternate row number are set by the page when it splits the list into main draw
    /// and alternates.
    /// </summary>
    public class AcceptanceDetails
    {
        [JsonPropertyName("Position")]
        public int Position { get; set; }

        [JsonPropertyName("PlayerId")]
        public string PlayerId { get; set; }

        [JsonPropertyName("PlayerFirstName")]
        public string PlayerFirstName { get; set; }

        [JsonPropertyName("PlayerLastName")]
        public string PlayerLastName { get; set; }

        [JsonPropertyName("PlayerCountryCode")]
        public string PlayerCountryCode { get; set; }

        /// <summary>
        /// The rank arrives as text. The page parses it and treats a rank that is not a whole
        /// number as int.MaxValue, so that row sorts last and falls outside any smaller cut-off.
        /// </summary>
        [JsonPropertyName("PlayerSglRank")]
        public string PlayerSglRank { get; set; }

        /// <summary>
        /// "E" entered, "W" withdrawn.
        /// </summary>
        [JsonPropertyName("EntryState")]
        public string EntryState { get; set; }

        [JsonPropertyName("Notes")]
        public string Notes { get; set; }

        [JsonPropertyName("PartnerId")]
        public string PartnerId { get; set; }

        [JsonPropertyName("PartnerFirstName")]
        public string PartnerFirstName { get; set; }

        [JsonPropertyName("PartnerLastName")]
        public string PartnerLastName { get; set; }

        [JsonPropertyName("PartnerCountryCode")]
        public string PartnerCountryCode { get; set; }

        [JsonPropertyName("TeamCombinedRank")]
        public string TeamCombinedRank { get; set; }

        [JsonPropertyName("TeamEntryState")]
        public string TeamEntryState { get; set; }

        /// <summary>
        /// Position as text; for example, 3 gives "3".
        /// </summary>
        [JsonIgnore]
        public string TeamPosition => Position.ToString();

        [JsonIgnore]
        public int AlternateRowNumber { get; set; }

        /// <summary>
        /// Set true by the page's cut-off split on the singles main-draw row whose rank equals the
        /// cut-off, and false on every other main-draw row.
        /// </summary>
        [JsonIgnore]
        public bool PlayerCutLine { get; set; }

        [JsonIgnore]
        public bool DoublesCutLine { get; set; }

        /// <summary>
        /// A missing part still leaves the separator; for example, a null first name with last name
        /// X gives "X, ".
        /// </summary>
        [JsonIgnore]
        public string PlayerName => $"{PlayerLastName}, {PlayerFirstName}";

        [JsonIgnore]
        public string PartnerName => $"{PartnerLastName}, {PartnerFirstName}";

        [JsonIgnore]
        public bool HasPlayerFlag => !string.IsNullOrEmpty(PlayerCountryCode);

        /// <summary>
        /// The lower-cased country code names the flag resource, so "FRA" gives "fra". A null or
        /// empty code gives the "missing" resource.
        /// </summary>
        [JsonIgnore]
        public string PlayerCountryFlagResourceId => HasPlayerFlag ? PlayerCountryCode.ToLower() : "missing";

        [JsonIgnore]
        public bool HasPartnerFlag => !string.IsNullOrEmpty(PartnerCountryCode);

        [JsonIgnore]
        public string PartnerCountryFlagResourceId => HasPartnerFlag ? PartnerCountryCode.ToLower() : "missing";
    }
}
