/*
 * Holds one article as deserialized by System.Text.Json, reading the article type from its enum
 * name. It adds computed, non-serialized display values: the full image address, credit text, a
 * tag-and-date subtitle and a parsed date. The other ignored properties hold layout and list data
 * that JSON never fills.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace TALVENOR.Models
{
    
    public class Article
    {
        public string ArticleId { get; set; }

        public string Title { get; set; }

        public string Image { get; set; }

        public string AuthoredDate { get; set; }

        public String Tag { get; set; }

        /// <summary>
        /// The converter reads the enum member name as a string, such as "News", instead of its
        /// number.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        [JsonPropertyName("ArticleType")]
        public ArticleType ArticleType { get; set; }

        public string Body { get; set; }

        public string PageUrl { get; set; }

        public string Source { get; set; }

        public string Channel { get; set; }

        [JsonIgnore]
        public string ImageUri
        {
            get
            {
                // News images are relative names. For an Image of "a.jpg" this returns
                // BaseImageUrl + "/a.jpg", while other types use Image unchanged.
                if (ArticleType == ArticleType.News)
                {
                    return App.CurrentSettings.BaseImageUrl + "/" + Image;
                }

                return Image;
            }
        }

        public string PhotoCredit { get; set; }

        [JsonIgnore]
        public string PhotoCreditText
        {
            get
            {
                // A null or empty credit yields an empty string instead of a lone symbol.
                if (String.IsNullOrEmpty(PhotoCredit))
                {
                    return String.Empty;
                }

                return "© " + PhotoCredit;
            }
        }

        [JsonIgnore]
        public string SubText
        {
            get
            {
                // Null parts become empty, so a Tag of "Sport" with a null date gives "Sport - ".
                return Tag + " - " + AuthoredDate;
            }
        }

        [JsonIgnore]
        public DateTime ArticleDate
        {
            get
            {
                // This parses with the current culture. A null AuthoredDate gives
                // DateTime.MinValue, and unparsable text throws FormatException.
                return Convert.ToDateTime(AuthoredDate);
            }
        }


        [JsonIgnore]
        public List<Article> VideoArticleList { get; set; }

        [JsonIgnore]
        public double Height { get; set; }
        [JsonIgnore]
        public double Width{ get; set; }

        [JsonIgnore]
        public string AndroidAddId { get; set; }

        [JsonIgnore]
        public Sizes Size { get; set; }
    }
}
