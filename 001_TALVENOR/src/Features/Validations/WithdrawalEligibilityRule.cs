using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Withdrawals.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    /// <summary>
    /// Passes only when every row's EligibleToWithdraw is AllowedToWithdrawal. Any other value on
    /// any row blocks the withdrawal, and a null list passes.
    /// </summary>
    public class WithdrawalEligibilityRule : IValidationRule<List<WithdrawalEventDetail>>
    {
        public WithdrawalEligibilityRule()
        {
            ValidationMessage = Resources.WithdrawalEligibilityRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<WithdrawalEventDetail> value)
        {
            if (value != null)
            {
                if (value.Any(w => w.EligibleToWithdraw != WithdrawalEligibility.AllowedToWithdrawal))
                    return false;
            }

            return true;
        }
    }
}
