/*
 * Envelopes for two service replies. Each has an untyped "Content" and a "Data" object that
 * carries a success flag and a list of error messages.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.TripWire.Model
{
    public class TripTCContent
    {
        [JsonPropertyName("isSuccess")]
        public bool IsSuccess { get; set; }

        [JsonPropertyName("errors")]
        public List<string> Errors { get; set; }
    }

    public class TripTCResponse
    {
        /// <summary>
        /// Because the type is object, System.Text.Json stores the raw JSON here as a JsonElement.
        /// </summary>
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public TripTCContent TCContent { get; set; }
    }

    public class TripTiuSaveResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public TiuSaveData TiuSaveData { get; set; }
    }

    public class TiuSaveData
    {
        /// <summary>
        /// The JSON key "isSuccess" binds to a property named IsSuccessful.
        /// </summary>
        [JsonPropertyName("isSuccess")]
        public bool IsSuccessful { get; set; }

        [JsonPropertyName("errors")]
        public List<string> Errors { get; set; }
    }
}
