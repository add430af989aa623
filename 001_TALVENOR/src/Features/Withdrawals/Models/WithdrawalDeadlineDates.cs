/*
 * Response envelope whose Data holds a list of nullable deadline dates, any of which may be null,
 * next to a string Content.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WithdrawalDeadlineDates
    {
        [JsonPropertyName("Content")]
        public string Content { get; set; }

        [JsonPropertyName("Data")]
        public List<DateTime?> Data { get; set; }
    }
}
