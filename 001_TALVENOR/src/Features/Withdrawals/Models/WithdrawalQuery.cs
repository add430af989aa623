/*
 * Query-string parameters for a withdrawal list request, named matchtype and playerid through
 * Refit's AliasAs.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using Refit;

    public class WithdrawalQuery
    {
        [AliasAs("matchtype")]
        public string MatchType { get; set; }

        [AliasAs("playerid")]
        public string PlayerId { get; set; }
    }
}
