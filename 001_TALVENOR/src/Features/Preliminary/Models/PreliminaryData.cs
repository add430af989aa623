/*
 * One row of a preliminary entry list, read from JSON: a player, an optional partner, the entry
 * status and rankings. Computed properties turn these into display text: short names, flag
 * resource ids, a bracketed choice and a ranking string. RankingStr picks the singles rule in Rank
 * or the doubles rule in RankDbl by the static IsDoubles flag. That flag holds one value shared by
 * all rows, so it must be set before rows are displayed.
 */
using TALVENOR.Features.Localization;
using TALVENOR.Services;
using System;
using System.Text.Json.Serialization;
using Xamarin.Forms;
using TALVENOR.Converters;

namespace TALVENOR.Features.Preliminary.Models
{
    public class PreliminaryData
    {
        #region Members
        [JsonPropertyName("ListPosition")]
        public long? ListPosition { get; set; }

        [JsonPropertyName("PlayerId")]
        public string PlayerId { get; set; }

        [JsonPropertyName("PlayerLastName")]
        public string PlayerLastName { get; set; }

        [JsonPropertyName("PlayerFirstName")]
        public string PlayerFirstName { get; set; }

        [JsonPropertyName("CountryCode")]
        public string CountryCode { get; set; }

        [JsonPropertyName("PartnerId")]
        public string PartnerId { get; set; }

        [JsonPropertyName("PartnerLastName")]
        public string PartnerLastName { get; set; }

        [JsonPropertyName("PartnerFirstName")]
        public string PartnerFirstName { get; set; }

        [JsonPropertyName("PartnerCountryCode")]
        public string PartnerCountryCode { get; set; }

        [JsonPropertyName("EntryStatus")]
        public string EntryStatus { get; set; }

        [JsonPropertyName("EntryDate")]
        public DateTimeOffset EntryDate { get; set; }

        [JsonPropertyName("QuatezoRanking")]
        public long? QuatezoRanking { get; set; }

        [JsonPropertyName("PartnerQuatezoRanking")]
        public long? PartnerQuatezoRanking { get; set; }

        [JsonPropertyName("ProtectedRanking")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string ProtectedRanking { get; set; }

        [JsonPropertyName("PartnerProtectedRanking")]
        [JsonConverter(typeof(IntToStringConverter))]
        public string PartnerProtectedRanking { get; set; }

        [JsonPropertyName("UseProtectedRanking")]
        public bool UseProtectedRanking { get; set; }

        [JsonPropertyName("PartnerUseProtectedRanking")]
        public bool PartnerUseProtectedRanking { get; set; }

        [JsonPropertyName("Choice")]
        public long? Choice { get; set; }

        [JsonPropertyName("PlayerRankingSource")]
        public string PlayerRankingSource { get; set; }

        [JsonPropertyName("PartnerRankingSource")]
        public string PartnerRankingSource { get; set; }

        [JsonPropertyName("CombinedRanking")]
        public long? CombinedRanking { get; set; }

        /// <summary>
        /// Being static, it holds one value for every instance, so setting it for one list changes
        /// RankingStr for all rows, including those loaded earlier.
        /// </summary>
        [JsonIgnore]
        public static bool IsDoubles { get; set; }
        #endregion

        #region Computed
        /// <summary>
        /// A partner exists only when PartnerId is non-empty; partner names or a country code alone
        /// do not count.
        /// </summary>
        [JsonIgnore]
        public bool HasPartner => !string.IsNullOrEmpty(PartnerId);

        /// <summary>
        /// Uses only the last name when PlayerFirstName is null or empty.
        /// </summary>
        [JsonIgnore]
        public string PlayerName => string.IsNullOrEmpty(PlayerFirstName) ? PlayerLastName : $"{PlayerFirstName[0]}. {PlayerLastName}";

        /// <summary>
        /// Uses only the partner's last name when PartnerFirstName is null or empty.
        /// </summary>
        [JsonIgnore]
        public string PartnerName => string.IsNullOrEmpty(PartnerId) ? "" : string.IsNullOrEmpty(PartnerFirstName) ? PartnerLastName : $"{PartnerFirstName[0]}. {PartnerLastName}";

        /// <summary>
        /// "ESP" gives "esp", and null or empty gives "missing"; unlike Player, no trimming is
        /// done.
        /// </summary>
        [JsonIgnore]
        public string PlayerEventCountryFlagResourceId => string.IsNullOrEmpty(CountryCode) ? "missing" : CountryCode.ToLower();

        [JsonIgnore]
        public string PartnerEventCountryFlagResourceId => string.IsNullOrEmpty(PartnerCountryCode) ? "missing" : PartnerCountryCode.ToLower();

        /// <summary>
        /// Choice is interpolated as is, so 3 gives "[3]" and null gives "[]".
        /// </summary>
        [JsonIgnore]
        public string ChoiceStr => $"[{Choice}]";

        [JsonIgnore]
        public string Rank
        {
            get
            {
                // A null QuatezoRanking prints as an empty string, so this test is true when no
                // ranking is present or when the protected ranking is to be used.
                if (string.IsNullOrEmpty(QuatezoRanking.ToString()) || UseProtectedRanking)
                {
                    // The protected flag wins even when a ranking is present: ProtectedRanking
                    // "12" gives "12 (PR)", while no ranking and no flag give "-".
                    return !UseProtectedRanking ? "-" : $"{ProtectedRanking} (PR)";
                }
                else
                {
                    return $"{QuatezoRanking}";
                }
            }
        }

        [JsonIgnore]
        public string RankDbl
        {
            get
            {
                // Takes the special branch when CombinedRanking is null or when either partner
                // uses a protected ranking.
                if (string.IsNullOrEmpty(CombinedRanking.ToString()) || UseProtectedRanking || PartnerUseProtectedRanking)
                {
                    // Only a null CombinedRanking with both flags off gives "-". Otherwise the
                    // combined figure is shown with " (PR)", so 140 gives "140 (PR)", and neither
                    // ProtectedRanking value is used.
                    return (!UseProtectedRanking && !PartnerUseProtectedRanking) ? "-" : $"{CombinedRanking} (PR)";
                }
                else
                {
                    return $"{CombinedRanking}";
                }
            }
        }

        [JsonIgnore]
        public string RankingStr => IsDoubles ? RankDbl : Rank;
        #endregion
    }
}
