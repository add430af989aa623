/*
 * Response envelope for doubles on-site deadlines: each Data item wraps one nullable deadline, and
 * Content is a string.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WithdrawalDeadlineDatesDoublesOnsite
    {
        [JsonPropertyName("Content")]
        public string Content { get; set; }

        [JsonPropertyName("Data")]
        public List<WithdrawalDoublesOnsiteDeadlineData> Data { get; set; }
    }
}
