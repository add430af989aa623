/*
 * Response envelope whose Data holds the per-event withdrawal results, next to an untyped Content
 * value.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WithdrawalResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public List<WithdrawalResult> Data { get; set;}
    }
}
