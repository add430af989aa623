/*
 * Binds a player's ranking JSON, key for key, to positions and points in singles, race, doubles
 * and team doubles.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Profile
{
    public class PlayerRanking
    {
        [JsonPropertyName("SinglesPosition")]
        public int SinglesPosition { get; set; }

        [JsonPropertyName("SinglesPoints")]
        public int SinglesPoints { get; set; }

        [JsonPropertyName("RacePosition")]
        public int RacePosition { get; set; }

        [JsonPropertyName("RacePoints")]
        public int RacePoints { get; set; }

        /// <summary>
        /// This position is a string, unlike the int singles and race positions, so by default
        /// System.Text.Json needs a JSON string here and rejects a bare number.
        /// </summary>
        [JsonPropertyName("DoublesPosition")]
        public string DoublesPosition { get; set; }

        [JsonPropertyName("DoublesPoints")]
        public int DoublesPoints { get; set; }

        [JsonPropertyName("TeamDoublesPosition")]
        public string TeamDoublesPosition { get; set; }

        [JsonPropertyName("TeamDoublesPoints")]
        public int TeamDoublesPoints { get; set; }
    }
}
