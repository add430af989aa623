/*
 * Models an article read from JSON (id, title, image file name) and builds the full image address
 * from the configured base image URL.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
    public class Article
    {
        [JsonPropertyName("ArticleId")]
        public string ArticleId { get; set; }
        [JsonPropertyName("Title")]
        public string Title { get; set; }
        [JsonPropertyName("ImageUrl")]
        public string Image { get; set; }
        [JsonIgnore]
        public string ImageUri { get
            {
                // Built on each read, so it follows changes to BaseImageUrl; a null Image leaves
                // only the base and slash.
                return $"{App.CurrentSettings.BaseImageUrl}/{Image}";
            } }
    }
}
