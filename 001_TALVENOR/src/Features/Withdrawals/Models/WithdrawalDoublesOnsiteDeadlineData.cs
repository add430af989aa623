/*
 * Holds a single doubles on-site deadline, read through the nullable date converter from a JSON
 * field whose name differs from the property name.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System;
    using System.Text.Json.Serialization;
    using TALVENOR.Converters;

    public class WithdrawalDoublesOnsiteDeadlineData
    {
        [JsonConverter(typeof(NullableDateTimeConverter))]
        [JsonPropertyName("EventDblOnSiteDeadlinePVB")]
        public DateTime? DoublesOnsiteDeadline { get; set; }
    }
}
