/*
 * Maps an "Events" array in which each entry pairs a title with the link read from the JSON key
 * "Link".
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance
{
    public class DoublesOnSiteEventsResponse
    {
        [JsonPropertyName("Events")]
        public List<DoublesOnSiteEvent> DoublesOnSiteEvents { get; set; }
    }

    public class DoublesOnSiteEvent
    {
        [JsonPropertyName("Title")]
        public string Title { get; set; }

        [JsonPropertyName("Link")]
        public string EventLink { get; set; }
    }
}
