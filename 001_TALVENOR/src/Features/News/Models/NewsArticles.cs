/*
 * Deserialization shape for JSON with a "Content" list of Articles and an untyped "Data" value.
 */
using System.Collections.Generic;

using System.Text.Json.Serialization;

namespace TALVENOR.Features.News.Models
{
    public class NewsArticles
    {
        [JsonPropertyName("Content")]
        public List<Articles> Content { get; set; }
        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }
}
