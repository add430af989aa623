/*
 * Query parameters for a deadline request. Refit's AliasAs attributes set the query-string names,
 * so renaming a property does not change what is sent; note that this type spells playerId with a
 * capital I.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using Refit;

    public class WithdrawalDeadlineQuery
    {
        [AliasAs("matchtype")]
        public string MatchType { get; set; }

        [AliasAs("playerId")]
        public string PlayerId { get; set; }

        [AliasAs("withdrawaldeadlinedate")]
        public string WithdrawalDeadlineDate { get; set; }

        [AliasAs("deadlinedate")]
        public string DeadlineDate { get; set; }
    }
}
