using System.Collections.Generic;
using System.Text.Json.Serialization;
using Xamarin.Forms;

namespace TALVENOR.Features.Contacts.Models
{
    /// <summary>
    /// Responses of the five contact sections; each carries its payload under "Content".
    /// </summary>
    public class PlayerRelationsResponse
    {
        [JsonPropertyName("Content")]
        public ResourceContent ResourceContent { get; set; }
    }

    public class ResourceContent
    {
        [JsonPropertyName("Resources")]
        public List<Resource> Resources { get; set; }
    }

    public class MedicalServiceResponse
    {
        [JsonPropertyName("Content")]
        public MedicalServiceContent MedicalServiceContent { get; set; }
    }

    public class MedicalServiceContent
    {
        [JsonPropertyName("Resources")]
        public List<Resource> Resources { get; set; }

        [JsonPropertyName("MedicalServiceHtml")]
        public string MedicalServiceHtmlText { get; set; }

        /// <summary>
        /// Kept out of JSON; built from the HTML text on each read, null when there is none.
        /// </summary>
        [JsonIgnore]
        public HtmlWebViewSource MedicalServiceHtml => string.IsNullOrEmpty(MedicalServiceHtmlText) ? null
            : new HtmlWebViewSource { Html = WebviewConfiguration.AlterDefaultStyle(MedicalServiceHtmlText) };
    }

    public class CouncilAndBoardResponse
    {
        [JsonPropertyName("Content")]
        public CouncilAndBoardContent CouncilAndBoardContent { get; set; }
    }

    public class CouncilAndBoardContent
    {
        [JsonPropertyName("PlayerCouncilDetails")]
        public PlayerCouncilDetails PlayerCouncilDetails { get; set; }

        [JsonPropertyName("PlayerCouncil")]
        public List<Resource> PlayerCouncil { get; set; }

        [JsonPropertyName("PlayerBoard")]
        public List<Resource> PlayerBoard { get; set; }

        [JsonPropertyName("Years")]
        public List<DocumentYear> Years { get; set; }
    }

    public class PlayerCouncilDetails
    {
        [JsonPropertyName("PlayerCouncilHeading")]
        public string PlayerCouncilHeading { get; set; }

        [JsonPropertyName("PlayerCouncilHtml")]
        public string PlayerCouncilHtmlText { get; set; }

        /// <summary>
        /// Kept out of JSON; built from the HTML text on each read, null when there is none.
        /// </summary>
        [JsonIgnore]
        public HtmlWebViewSource PlayerCouncilHtml => string.IsNullOrEmpty(PlayerCouncilHtmlText) ? null
            : new HtmlWebViewSource { Html = WebviewConfiguration.AlterDefaultStyle(PlayerCouncilHtmlText) };

        /// <summary>
        /// Relative to the website; empty hides the organisational structure card.
        /// </summary>
        [JsonPropertyName("PdfUrl")]
        public string PdfUrl { get; set; }
    }

    /// <summary>
    /// The documents of one year; DocYear holds the year as plain digits.
    /// </summary>
    public class DocumentYear
    {
        [JsonPropertyName("DocYear")]
        public string DocYear { get; set; }

        [JsonPropertyName("Documents")]
        public List<Document> Documents { get; set; }
    }

    public class DirectoriesResponse
    {
        [JsonPropertyName("Content")]
        public DirectoriesContent DirectoriesContent { get; set; }
    }

    /// <summary>
    /// Both URLs are relative to the website.
    /// </summary>
    public class DirectoriesContent
    {
        [JsonPropertyName("AlumniDirectoryUrl")]
        public string AlumniDirectoryUrl { get; set; }

        [JsonPropertyName("FullDirectoryUrl")]
        public string FullDirectoryUrl { get; set; }
    }

    public class FAQsResponse
    {
        [JsonPropertyName("Content")]
        public FAQsContent FAQsContent { get; set; }
    }

    public class FAQsContent
    {
        [JsonPropertyName("Faqs")]
        public List<Faq> Faqs { get; set; }
    }
}
