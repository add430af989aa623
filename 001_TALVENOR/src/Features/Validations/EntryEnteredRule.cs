/*
 * Requires at least one row with entry status "E".
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class EntryEnteredRule : IValidationRule<List<EntryDetail>>
    {
        public EntryEnteredRule()
        {
            ValidationMessage = Resources.EntryEnteredRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            if (value != null)
            {
                // A non-null but empty list fails here, while a null list skips the check and
                // passes. Rows with any other status do not count.
                if (value.Any(w => w.EntryStatus == "E") == false)
                    return false;
            }

            return true;
        }
    }
}
