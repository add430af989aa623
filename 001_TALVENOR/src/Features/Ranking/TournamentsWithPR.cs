/*
 * Describes one event played with a protected ranking, as read from JSON. Index and
 * DoubleEventName are skipped by JSON and keep their defaults until code sets them.
 */
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Ranking
{
    public class TournamentsWithPR
    {
        [JsonIgnore]
        public int Index { get; set; }


        /// <summary>
        /// The JSON field "EventId" maps to Id.
        /// </summary>
        [JsonPropertyName("EventId")]
        public int Id { get; set; }
        
        [JsonPropertyName("EventName")]
        public string Name { get; set; }
        
        [JsonPropertyName("EventYear")]
        public int Year { get; set; }
        
        [JsonPropertyName("PlayerId")]
        public string PlayerId { get; set; }
        
        [JsonPropertyName("IsDoubles")]
        public bool IsDoubles { get; set; }

        /// <summary>
        /// EventDate is not nullable, so a missing date reads as DateTime.MinValue.
        /// </summary>
        [JsonPropertyName("EventDate")]
        public DateTime EventDate { get; set; }

        [JsonIgnore]
        public string DoubleEventName { get; set; }
    }
}
