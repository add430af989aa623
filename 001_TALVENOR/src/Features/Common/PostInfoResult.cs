/*
 * Carries one boolean read from the JSON field named UpdateResult.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Common
{
    public class PostInfoResult
    {
        [JsonPropertyName("UpdateResult")]
        public bool Result { get; set; }
    }
}
