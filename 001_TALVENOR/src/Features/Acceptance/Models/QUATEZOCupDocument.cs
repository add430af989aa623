/*
 * One JSON document entry; its PdfLink field is stored in EventLink, alongside the Title.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance.Models
{
    public class QUATEZOCupDocument
    {
        [JsonPropertyName("Title")]
        public string Title { get; set; }

        [JsonPropertyName("PdfLink")]
        public string EventLink { get; set; }
    }
}
