/*
 * Wrapper for the events response: a Content string and the Data list of events, mapped to
 * PreliminaryDataEvents.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Preliminary.Models
{
    public class PreliminaryEventsData
    {
        [JsonPropertyName("Content")]
        public string Content { get; set; }

        [JsonPropertyName("Data")]
        public List<Event> PreliminaryDataEvents { get; set; }
    }
}
