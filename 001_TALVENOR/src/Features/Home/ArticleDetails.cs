/*
 * Adds a date, an HTML body and document links to Article, exposing a formatted date string and a
 * web view source built from the cleaned body.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
    public class ArticleDetails : Article
    {
        [JsonPropertyName("Date")]
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// Uses the current culture: abbreviated month name, two-digit day, four-digit year.
        /// </summary>
        public string SubText { get { return CreatedDate.ToString("MMM dd yyyy"); } }
        [JsonPropertyName("Body")]
        public string Body { get; set; }
        [JsonIgnore]
        public Xamarin.Forms.HtmlWebViewSource BodyHtml
        {
            get
            {
                // Span tags are removed first, so the style change then works on the stripped
                // markup.
                string html = WebviewConfiguration.RemoveSpanTags(Body);
            // A new source is built on every read, so each binding pass reprocesses Body.
            return new Xamarin.Forms.HtmlWebViewSource
                {
                    Html = " " + WebviewConfiguration.AlterDefaultStyle(html)
                };
            }
        }
     
        [JsonPropertyName("Links")]
        public List<DocumentLinks> DocumentLink { get;set; }   

    }
}
