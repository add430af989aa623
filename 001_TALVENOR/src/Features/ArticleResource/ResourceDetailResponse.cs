/*
 * Holds a deserialized JSON body: the "Content" object maps to one ArticleResources item and
 * "Data" stays untyped.
 */
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ArticleResource
{
    public class ResourceDetailResponse
    {
        [JsonPropertyName("Content")]
        public ArticleResources Article { get; set; }

        [JsonPropertyName("Data")]
        public Object Data { get; set; }
    }
}
