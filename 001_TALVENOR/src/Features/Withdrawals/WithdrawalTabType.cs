namespace TALVENOR.Features.Withdrawals
{
    /// <summary>
    /// The withdrawal tab a withdrawal was made from; the values are WithdrawalPage's menu ids.
    /// </summary>
    public enum WithdrawalTabType
    {
        Singles = 1,
        Doubles = 2,
        DoublesOnSite = 3
    }
}
