/*
 * Response envelope for a confirm call: an untyped Content value, plus the list of confirmed
 * events under Data.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WithdrawalConfirmEventResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public List<WithdrawalConfirmEvent> Data { get; set; }
    }
}
