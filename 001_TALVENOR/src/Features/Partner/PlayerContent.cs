/*
 * Holds the list of tournament weeks found under the JSON "Weeks" key.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.Partner
{
    public class PlayerContent
    {
        [JsonPropertyName("Weeks")]
        public List<TournamentWeekData> Weeks { get; set;}
    }
}
