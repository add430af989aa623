/*
 * Models a JSON reply whose "Data" object carries the sent-mail flag, while "Content" stays
 * untyped.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Ranking
{
    public class PRankingSentMailResponse
    {
        [JsonPropertyName("Content")]
        public object Content { get; set; }

        [JsonPropertyName("Data")]
        public SentMailResult Result { get; set; }
    }
}
