/*
 * JSON envelope for activity data: a Data list of dated activity records, plus an untyped Content
 * value.
 */
using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace TALVENOR.Features.Activity.Models
{
    public class ActivityDataResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }
        [JsonPropertyName("Data")]
        public List<ActivityResponse> Data { get; set; }
    }
}
