/*
 * Acceptance details read from JSON: the TitleText field fills the description, PdfDocuments the
 * list of documents.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Acceptance.Models
{
    public class QUATEZOCupAcceptanceDetails
    {
        [JsonPropertyName("TitleText")]
        public string DescriptionText { get; set; }

        [JsonPropertyName("PdfDocuments")]
        public List<QUATEZOCupDocument> AcceptanceListDocuments { get; set; }
    }
}
