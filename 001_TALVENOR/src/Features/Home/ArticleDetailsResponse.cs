using System.Text.Json.Serialization;
using TALVENOR.Common.Models;

namespace TALVENOR.Features.Home
{
    public class ArticleDetailsResponse
    {
        /// <summary>
        /// Reply carries the article under "Content", not "Details".
        /// </summary>
        [JsonPropertyName("Content")]
        public ArticleDetails Details { get; set; }
    }
}
