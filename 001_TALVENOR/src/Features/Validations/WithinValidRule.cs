/*
 * Allows a non-zero Within value only on an entered row whose choice is 1.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class WithinValidRule : IValidationRule<List<EntryDetail>>
    {
        public WithinValidRule()
        {
            ValidationMessage = Resources.WithinValidRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            if (value != null)
            {
                if (value.Any(w => w.IsTourEvent && w.EntryStatus == "E"))
                {
                    // Example: an entered row with choice 2 and Within 3 fails, and so does one
                    // with no choice, since null differs from 1. A row with choice 1 and Within 3
                    // passes. Rows that are not entered are not examined here.
                    if (value.Any(w => w.IsTourEvent && w.EntryStatus == "E" && w.Choice != 1 && w.Within != null && w.Within != 0))
                        return false;
                }

                if (value.Any(w => !w.IsTourEvent && w.EntryStatus == "E"))
                {
                    // Non-tour rows get the same test, so every entered row is held to it alike.
                    if (value.Any(w => !w.IsTourEvent && w.EntryStatus == "E" && w.Choice != 1 && w.Within != null && w.Within != 0))
                        return false;
                }
            }

            return true;
        }
    }
}
