/*
 * Holds the deserialized home feed: article content plus events grouped by entry deadline.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
    public class HomeResponse
    {
        [JsonPropertyName("Content")]
        public Articles Content { get; set; }

        /// <summary>
        /// Filled from the JSON key Data.
        /// </summary>
        [JsonPropertyName("Data")]
        public List<EventsByDeadline> EntryDeadlines { get; set; }
    }
}
