/*
 * Maps JSON with Content and Data keys onto typed models; TourDetails holds HTML text, a contact
 * URL and two lists whose entries pair a tournament name with a form URL.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Xamarin.Forms;

namespace TALVENOR.Features.Tournament.Models
{
    public class TourInfo
    {
        [JsonPropertyName("Content")]
        public TourDetails Content { get; set; }
        [JsonPropertyName("Data")]
        public object Data { get; set; }
    }


    public class TourDetails
    {
        [JsonPropertyName("Text")]
        public string Text { get; set; }

        [JsonPropertyName("ContactQuatezoUrl")]
        public string ContactQuatezoUrl { get; set; }

        /// <summary>
        /// Tour and Challenger share the Challenger element type, so both lists read one shape.
        /// </summary>
        [JsonPropertyName("Tour")]
        public List<Challenger> Tour { get; set; }

        [JsonPropertyName("Challenger")]
        public List<Challenger> Challenger { get; set; }

        /// <summary>
        /// Rebuilt on each read from Text through AlterDefaultStyle; JsonIgnore keeps it out of
        /// serialized output.
        /// </summary>
        [JsonIgnore]
        public HtmlWebViewSource BodyHtml => new HtmlWebViewSource
        {
            Html = WebviewConfiguration.AlterDefaultStyle(Text)
        };
    }

    public class Challenger
    {
        [JsonPropertyName("TournamentName")]
        public string TournamentName { get; set; }

        [JsonPropertyName("FormUrl")]
        public string FormUrl { get; set; }
    }
}
