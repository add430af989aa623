/*
 * Validates a list of entry details: the check fails when any entry whose status is not "E" still
 * has a choice that is neither null nor zero, and it passes otherwise, including for a null or
 * empty list.
 */
namespace TALVENOR.Features.Validations
{
    using System.Collections.Generic;
    using System.Linq;
    using TALVENOR.Features.Entries.Models;
    using TALVENOR.Features.Localization;
    using TALVENOR.Framework.Validations;

    public class ChoiceWithoutEntryRule : IValidationRule<List<EntryDetail>>
    {
        public ChoiceWithoutEntryRule()
        {
            this.ValidationMessage = Resources.ChoiceWithoutEntryRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            if (value != null)
            {
                // The first scan covers tour-event entries and the second covers all the others,
                // so together they see every entry; for example, a non-tour entry with status "W"
                // and Choice 2 fails the second scan.
                if (value.Any(w => w.IsTourEvent && (w.EntryStatus != "E" && w.Choice != null && w.Choice != 0)))
                {
                    return false;
                }

                if (value.Any(w => w.IsTourEvent == false && (w.EntryStatus != "E" && w.Choice != null && w.Choice != 0)))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
