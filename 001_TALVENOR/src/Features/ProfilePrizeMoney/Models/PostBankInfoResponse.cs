using System.Text.Json.Serialization;
using TALVENOR.Features.Common;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{/// <summary>
 /// Model is a response of Post Bank Info request.
 /// </summary>
    public class PostBankInfoResponse
    {
        /// <summary>
        /// Content is not typed; only Data is read.
        /// </summary>
        [JsonPropertyName("Content")]
        public object Content { get; set; }
        /// <summary>
        /// PostPrizeMoneyBankDetails treats a null InfoResult as failure.
        /// </summary>
        [JsonPropertyName("Data")]
        public PostInfoResult InfoResult { get; set; }
    }
}
