/*
 * One player entry within a tournament week, read from JSON.
 */
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Partner
{
    public class PlayerInfo
    {
        [JsonPropertyName("TournamentName")]
        public string TournamentName { get; set; }
        [JsonPropertyName("PlayerName")]
        public string Name { get; set; }
        [JsonPropertyName("PlayerRanking")]
        public string Ranking { get; set; }

        /// <summary>
        /// Removes the "(RUS)" and "(BLR)" substrings from Name; surrounding spaces stay, so "A
        /// (RUS)" becomes "A ".
        /// </summary>
        [JsonIgnore]
        public string PlayerName { get { return Name.Replace("(RUS)", "").Replace("(BLR)", ""); } }
    }
}
