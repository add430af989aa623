/*
 * Maps a JSON response whose "Content" is kept untyped and whose "Data" is a list of date-times;
 * both default to null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Entries.Models
{
    public class RegularEntryDeadlines
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; } = null;

        [JsonPropertyName("Data")]
        public List<DateTime> Data { get; set; } = null;
    }
}
