/*
 * Holds one protected-ranking summary read from JSON: an optional status, singles and doubles
 * ranks, eligibility and expiration dates, remaining protected-ranking counts and the events
 * already played with it. Every scalar is nullable, so a missing property leaves null, and
 * read-only display properties turn the numbers into text.
 */
using TALVENOR.Converters;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Ranking
{
    public class RankingSummary
    {
        /// <summary>
        /// Status is written as the enum member's name and read back from it.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        [JsonPropertyName("Status")]
        public RankingStatus? RankingStatus { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("SinglesRank")]
        public int? SinglesRank { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("DoublesRank")]
        public int? DoublesRank { get; set; }

        /// <summary>
        /// The JSON name EligibleReturnDate differs from the property name, so renaming one does
        /// not rename the other.
        /// </summary>
        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EligibleReturnDate")]
        public DateTime? EligibleDate { get; set; }

        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("SinglesProtectedRankingRemaining")]
        public int? SinglesRankingRemaining { get; set; }

        [JsonConverter(typeof(NullableIntConverter))]
        [JsonPropertyName("DoublesProtectedRankingRemaining")]
        public int? DoublesRankingRemaining { get; set; }

        /// <summary>
        /// Stays null when the JSON omits the list.
        /// </summary>
        [JsonPropertyName("TournamentsPlayedWithProtectedRanking")]
        public List<TournamentsWithPR> Tournaments { get; set; }

        [JsonIgnore]
        public string SinglesRankDisplay
        {
            // Null, zero and negative ranks all show as "--"; for example, 12 gives "12" and 0
            // gives "--".
            get => SinglesRank.HasValue && SinglesRank.Value > 0 ? $"{SinglesRank}" : "--";
        }
        [JsonIgnore]
        public string DoublesRankDisplay
        {
            get => DoublesRank.HasValue && DoublesRank.Value > 0 ? $"{DoublesRank}" : "--";
        }

        [JsonIgnore]
        public string SinglesRankingRemainingDisplay
        {
            // Remaining counts follow the same rule: 3 gives "3" and null gives "--".
            get => SinglesRankingRemaining.HasValue && SinglesRankingRemaining.Value > 0 ? $"{SinglesRankingRemaining}" : "--";
        }
        [JsonIgnore]
        public string DoublesRankingRemainingDisplay
        {
            get => DoublesRankingRemaining.HasValue && DoublesRankingRemaining.Value > 0 ? $"{DoublesRankingRemaining}" : "--";
        }
    }
}
