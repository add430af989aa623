/*
 * Response envelope whose Data field holds grouped event details, each group having a name and its
 * own list of entries.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WithdrawalEventDetailResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public List<WithdrawalEventDetailData> WithdrawalEventsDetails { get; set; }
    }
}
