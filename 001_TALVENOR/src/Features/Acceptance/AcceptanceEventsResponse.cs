/*
 * Reads "Data" as a list of Event; the untyped "Content" deserializes as a JsonElement.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance
{
    public class AcceptanceEventsResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public List<Event> EventsData { get; set; }
    }
}
