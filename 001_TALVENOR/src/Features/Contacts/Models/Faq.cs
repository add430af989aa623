/*
 * Holds one question and its answer from the FAQs section as plain strings.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Contacts.Models
{
    public class Faq
    {
        [JsonPropertyName("Question")]
        public string Question { get; set; }

        [JsonPropertyName("Answer")]
        public string Answer { get; set; }
    }
}
