/*
 * Base JSON shape for an event, whose keys carry an Event prefix that the property names drop.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
    public class Event
    {
        [JsonPropertyName("EventId")]
        public int Id { get; set; }

        [JsonPropertyName("EventName")]
        public string Name { get; set; }

        [JsonPropertyName("EventDisplayName")]
        public string DisplayName { get; set; }

		[JsonPropertyName("EventType")]
		public string EventType { get; set; }

		/// <summary>
		/// A whole-number year, kept apart from the deadline dates that subclasses add.
		/// </summary>
		[JsonPropertyName("EventYear")]
		public int Year { get; set; }
	}
}
