/*
 * Wrapper for a preliminary list response: a Content string and the Data list, where each item is
 * a full PreliminaryResponse.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Preliminary.Models
{
    public class PreliminaryResponseData
    {
        [JsonPropertyName("Content")]
        public string Content { get; set; }

        [JsonPropertyName("Data")]
        public List<PreliminaryResponse> PreliminaryDataList { get; set; }
    }
}
