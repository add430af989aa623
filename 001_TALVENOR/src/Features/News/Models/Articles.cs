/*
 * Holds one news article read from JSON, plus two display-only properties that are left out of
 * serialization.
 */
using System;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.News.Models
{
    public class Articles
    {
        [JsonPropertyName("Id")]
        public string ArticleId { get; set; }

        [JsonPropertyName("Title")]
        public string Title { get; set; }

        [JsonPropertyName("Date")]
        public DateTime Date { get; set; }

        [JsonPropertyName("ImageUrl")]
        public string ImageUrl { get; set; }

        [JsonIgnore]

        public string ImageUri 
        {
            get
            {
                // Concatenation treats a null ImageUrl as empty, which gives the base URL followed
                // by a trailing slash.
                return App.CurrentSettings.BaseImageUrl + "/" + this.ImageUrl;
            }
        }

        [JsonIgnore]
        public string SubText
        {
            // Gives the abbreviated month and a two-digit day, so March 5 becomes "Mar 05" in an
            // English culture.
            get { return Date.ToString(@"MMM dd"); }
        }
    }
}
