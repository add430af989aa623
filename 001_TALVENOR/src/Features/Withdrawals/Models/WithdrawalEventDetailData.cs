/*
 * One named group of withdrawal event details. Its list is read from the JSON field "Entries"
 * rather than from the property name.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WithdrawalEventDetailData
    {
        [JsonPropertyName("Group")]
        public string Group { get; set; }

        [JsonPropertyName("Entries")]
        public List<WithdrawalEventDetail> WithdrawalEvents { get; set; }
    }
}
