namespace TALVENOR.Features.Withdrawals.Models
{
    /// <summary>
    /// Enum to determine whether And player can withdraw from event
    /// </summary>
    public enum WithdrawalEligibility
    {
        /// <summary>
        /// The explicit values make the numbers stable when they are sent or stored.
        /// </summary>
        AllowedToWithdrawal = 0,
        IneligibleDueToDrawAcceptance = 1,
        IneligibleAfterTheWithdrawalDeadline = 2,
        Unknown = 3
    }
}
