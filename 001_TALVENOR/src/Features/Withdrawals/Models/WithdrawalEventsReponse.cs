/*
 * Response envelope that lists withdrawal event summaries under Data, with an untyped Content
 * value alongside.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WithdrawalEventsReponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public List<WithdrawalEvent> Data { get; set; }
    }
}
