/*
 * Fails when any entered row lacks a choice, treating a null choice and a choice of zero alike.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class EntryWithoutChoiceRule : IValidationRule<List<EntryDetail>>
    {
        public EntryWithoutChoiceRule()
        {
            ValidationMessage = Resources.EntryWithoutChoiceRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            if (value != null)
            {
                // Rows that are not entered may have no choice, and a null list passes. Any
                // entered row must carry a choice that is neither null nor zero.
                if (value.Any(w => w.EntryStatus == "E" && (w.Choice == null || w.Choice.Equals(0))))
                    return false;
            }

            return true;
        }
    }
}
