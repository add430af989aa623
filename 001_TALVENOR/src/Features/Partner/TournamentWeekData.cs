/*
 * One week's date with its player entries, read from JSON.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Partner
{
    public class TournamentWeekData
    {
        [JsonPropertyName("DateOfWeek")]
        public DateTime DateOfWeek { get; set; }
        [JsonPropertyName("Tournaments")]
        public List<PlayerInfo> Tournaments { get; set; }

        /// <summary>
        /// Uses the current culture's short month name, upper-cased; for example, 5 March gives "05
        /// MAR" in English.
        /// </summary>
        [JsonIgnore]
        public string DateOfWeekDisplay { get { return DateOfWeek.ToString("dd MMM").ToUpper(); } }
    }
}
