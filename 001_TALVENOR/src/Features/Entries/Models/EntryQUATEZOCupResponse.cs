/*
 * Response envelope holding a single EntryQUATEZOCup in Data rather than a list, with Content left
 * untyped.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using TALVENOR.Features.Entries.Models;

namespace TALVENOR.Features.Entries.Models
{
    public class EntryQUATEZOCupResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public EntryQUATEZOCup Data { get; set; }
    }
}
