/*
 * Content part of a receipt response, carrying only a notification string.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class PMReceiptContent
    {
        [JsonPropertyName("NotificationText")]
        public string NotificationText { get; set; }
    }
}
