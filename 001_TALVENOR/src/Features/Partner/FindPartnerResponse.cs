/*
 * Maps a partner search reply whose JSON "Content" holds the weekly data.
 */
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Partner
{
    public class FindPartnerResponse
    {
        [JsonPropertyName("Content")]
        public PlayerContent WeekContent { get; set; }
    }
}
