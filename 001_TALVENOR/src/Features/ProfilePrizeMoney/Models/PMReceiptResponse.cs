/*
 * Receipt envelope. Unlike the other responses, Content is typed here, as PMReceiptContent, and
 * Data holds the receipt.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class PMReceiptResponse
    {
        [JsonPropertyName("Content")]
        public PMReceiptContent ReceiptContent { get; set; }

        [JsonPropertyName("Data")]
        public PMReceiptData PMReceipt { get; set; }
    }

    public enum Currency
    {
        EUR,
        USD
    }
}
