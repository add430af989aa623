/*
 * Maps one article from the news resource JSON, including its links and roles. It also adds two
 * display-only values, SubText and ImageUri, which JsonIgnore keeps out of serialization and which
 * are recomputed on every read from Date, ImageUrl and the current app settings.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using TALVENOR.Features.Home;
using TALVENOR.Framework.Authorization;
using TALVENOR.Utils;

namespace TALVENOR.Features.ArticleResource
{
    public class ArticleResources
    {
        [JsonPropertyName("Id")]
        public string ArticleId { get; set; }

        [JsonPropertyName("Title")]
        public string Title { get; set; }

        [JsonPropertyName("Body")]
        public string Body { get; set; }

        [JsonPropertyName("Date")]
        public DateTime Date { get; set; }

        [JsonPropertyName("ImageUrl")]
        public string ImageUrl { get; set; }

        [JsonPropertyName("Links")]
        public List<DocumentLinks> DocumentLink { get; set; }

        [JsonPropertyName("Roles")]
        public List<Roles> Roles { get; set; }

        /// <summary>
        /// Formats as abbreviated month then two-digit day using the current culture, so a Date of
        /// 5 March renders as "Mar 05" under English culture settings.
        /// </summary>
        [JsonIgnore]
        public string SubText => Date.ToString("MMM dd");

        /// <summary>
        /// A null or empty ImageUrl yields the literal text "missing"; otherwise "img/a.png"
        /// becomes BaseImageUrl + "/img/a.png".
        /// </summary>
        [JsonIgnore]
        public string ImageUri => !string.IsNullOrEmpty(ImageUrl) ? $"{App.CurrentSettings.BaseImageUrl}/{ImageUrl}" : "missing";
    }
}
