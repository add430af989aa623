/*
 * Describes one entry in the benefits list, read from JSON by identifier, title and text.
 */
using System.Text.Json.Serialization;
using Xamarin.Forms;

namespace TALVENOR.Features.Benefits.Models
{
    public class AllBenefit
    {
        [JsonPropertyName("Id")]
        public string Id { get; set; }

        [JsonPropertyName("Title")]
        public string Title { get; set; }

        [JsonPropertyName("Text")]
        public string Text { get; set; }
    }
}
