/*
 * Models the benefit detail response: a "Content" object holding the benefit plus untyped "Data".
 * BenefitDetails adds two computed, non-serialized members. ImageUri joins the configured image
 * base URL to ImageUrl, and BodyHtml turns Text into a web view source.
 */
using System.Text.Json.Serialization;
using Xamarin.Forms;

namespace TALVENOR.Features.Benefits.Models
{
    public class BenefitDetailsResponse
    {
        [JsonPropertyName("Content")]
        public BenefitDetails Content { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }

    public class BenefitDetails
    {
        [JsonPropertyName("Title")]
        public string Title { get; set; }

        [JsonPropertyName("Text")]
        public string Text { get; set; }

        [JsonPropertyName("ImageUrl")]
        public string ImageUrl { get; set; }

        [JsonPropertyName("SummaryText")]
        public string SummaryText { get; set; }

        [JsonPropertyName("Phone")]
        public Phone PhoneDetails { get; set; }

        [JsonPropertyName("Email")]
        public Email EmailDetails { get; set; }

        /// <summary>
        /// Unlike the article model, this has no empty check, so an empty or null ImageUrl yields
        /// BaseImageUrl followed by a trailing slash.
        /// </summary>
        [JsonIgnore]
        public string ImageUri => $"{App.CurrentSettings.BaseImageUrl}/{ImageUrl}";

        [JsonIgnore]
        public HtmlWebViewSource BodyHtml
        {
            // Builds a new HtmlWebViewSource on every read: span tags are stripped from Text
            // first, then AlterDefaultStyle adjusts the result; the local named Text hides the
            // property inside this getter.
            get
            {
                string Text = WebviewConfiguration.RemoveSpanTags(this.Text);
                return new HtmlWebViewSource{Html = WebviewConfiguration.AlterDefaultStyle(Text)};
            }
        }
    }

    public class Phone
    {
        [JsonPropertyName("Name")]
        public string Name { get; set; }

        [JsonPropertyName("Number")]
        public string Number { get; set; }
    }

    public class Email
    {
        [JsonPropertyName("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The JSON key "Email" maps to EmailID, because the class name Email cannot also be used
        /// as the member name.
        /// </summary>
        [JsonPropertyName("Email")]
        public string EmailID { get; set; }
    }
}
