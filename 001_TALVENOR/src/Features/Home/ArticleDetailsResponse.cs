/*
 * Wraps article details read from a JSON "Content" property.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Home
{
    public class ArticleDetailsResponse
    {
        /// <summary>
        /// The JSON key differs from the property name.
        /// </summary>
        [JsonPropertyName("Content")]
        public ArticleDetails Details { get; set; }
    }
}
