/*
 * Lists tournament events under Data. Each entry carries the EventYear and EventId pair that
 * GetPrizeMoneyReceipt takes as arguments, plus a display name and a currency.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class TournamentEventResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }
        [JsonPropertyName("Data")]
        public List<TournamentEventPM> TournamentEvents { get; set; }
    }
    public class TournamentEventPM
    {
        [JsonPropertyName("EventYear")]
        public int EventYear { get; set; }
        [JsonPropertyName("EventId")]
        public int EventId { get; set; }
        [JsonPropertyName("EventDisplayName")]
        public string EventDisplayName { get; set; }
        /// <summary>
        /// Currency is the same enum that receipts use, so a missing value reads as EUR.
        /// </summary>
        [JsonPropertyName("Currency")]
        public Currency Currency { get; set; }

    }
}
