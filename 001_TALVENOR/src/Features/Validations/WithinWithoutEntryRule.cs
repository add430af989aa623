/*
 * Fails when a row that is not entered carries a non-zero Within value.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class WithinWithoutEntryRule : IValidationRule<List<EntryDetail>>
    {
        public WithinWithoutEntryRule()
        {
            ValidationMessage = Resources.WithinWithoutEntryRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            if (value != null)
            {
                // A null or zero Within counts as unset. Entered rows are not checked, and a null
                // list passes.
                if (value.Any(w => w.EntryStatus != "E" && w.Within != null && w.Within != 0))
                    return false;
            }

            return true;
        }
    }
}
