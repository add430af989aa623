/*
 * Response envelope whose Data is a list of DateTime values parsed by System.Text.Json, with
 * Content left as an untyped object.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace TALVENOR.Features.Entries.Models
{
    public class EntryDeadlines
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }
        [JsonPropertyName("Data")]
        public List<DateTime> Data { get; set; }
    }
}
