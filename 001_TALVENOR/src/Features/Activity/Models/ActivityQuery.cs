/*
 * Refit query parameters, sent as matchtype and playerId, for requesting activity.
 */
using Refit;

namespace TALVENOR.Features.Activity.Models
{
    public class ActivityQuery
    {
        [AliasAs("matchtype")]
        public string MatchType { get; set; }

        [AliasAs("playerId")]
        public string PlayerId { get; set; }
    }
}
