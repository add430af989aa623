/*
 * Response envelope for doubles on-site information. Content is typed as the Content class, which
 * holds the description text, and Data lists records that each carry a nullable on-site deadline.
 */
using TALVENOR.Converters;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryDoublesOnsiteDescription
    {
        [JsonPropertyName("Content")]
        public Content Content { get; set; }

        [JsonPropertyName("Data")]
        public List<Data> Data { get; set; }
    }
    public class Content
    {
        [JsonPropertyName("OnsiteDoublesDescription")]
        public string OnsiteDoublesDescription { get; set; }
    }

    public class Data
    {
        /// <summary>
        /// Read from the JSON key EventDblOnSiteDeadlinePVB through NullableDateTimeConverter,
        /// under a property name that differs from that key.
        /// </summary>
        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EventDblOnSiteDeadlinePVB")]
        public DateTime? OnsiteDoublesDeadlineDate { get; set; }
    }
}
