/*
 * Holds a deserialized JSON body: the "Content" array maps to a list of ArticleResources and
 * "Data" is left as an untyped object.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ArticleResource
{
    public class ResourceMenuResponse
    {
        [JsonPropertyName("Content")]
        public List<ArticleResources> ArticleMenuResources { get; set; }

        [JsonPropertyName("Data")]
        public Object Data { get; set; }
    }
}
