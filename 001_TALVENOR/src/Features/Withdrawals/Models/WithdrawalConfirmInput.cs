/*
 * Plain public fields that group the selected withdrawal event details with the tab, deadline,
 * event count and withdrawal date; the type has no JSON attributes.
 */
namespace TALVENOR.Features.Withdrawals.Models
{
    using System;
    using System.Collections.Generic;

    public class WithdrawalConfirmInput
    {
        public List<WithdrawalEventDetail> QUATEZOUserWithdrawalDetails;

        public int WithdrawalTab;

        public DateTime WithdrawalDeadlineDate;

        public int TotalWithdrawalEvents;

        public DateTime WithdrawalDate;
    }
}
