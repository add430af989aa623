/*
 * For each event date, checks that entered rows hold choices 1 through n with none missing, where
 * n is the number of rows counted that day. Tour and non-tour rows are checked separately, and a
 * null list passes.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class ValidChoiceSequenceRule : IValidationRule<List<EntryDetail>>
    {
        public ValidChoiceSequenceRule()
        {
            ValidationMessage = Resources.ValidChoiceSequenceRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            if (value != null)
            {
                if (value.Any(w => w.IsTourEvent && w.EntryStatus == "E"))
                {
                    // Tour rows are grouped without filtering on choice, so an unranked row raises
                    // n. For example, choices 1, 3 and 0 give n = 3, and the missing 2 fails the
                    // day.
                    var sameDay = value.Where(w => w.IsTourEvent && w.EntryStatus == "E").GroupBy(g => g.EventDate).ToList();

                    foreach (var day in sameDay)
                    {
                        int choiceCount = 1;
                        // Because n equals the row count, a duplicate such as 1, 1 leaves 2
                        // missing and fails as well.
                        while (choiceCount <= day.Count())
                        {
                            if (day.Any(w => w.Choice == choiceCount) == false)
                            {
                                return false;
                            }
                            choiceCount++;
                        }
                    }
                }

                if (value.Any(w => !w.IsTourEvent && w.EntryStatus == "E"))
                {
                    // Here rows without a positive choice are dropped first. Choices 1, 2 and an
                    // unranked row give n = 2 and pass, while 2 and 3 alone fail for lacking 1.
                    var sameDay = value.Where(w => !w.IsTourEvent && w.EntryStatus == "E" && w.Choice > 0).GroupBy(g => g.EventDate).ToList();

                    foreach (var day in sameDay)
                    {
                        int choiceCount = 1;
                        while (choiceCount <= day.Count())
                        {
                            if (day.All(w => w.Choice != choiceCount))
                            {
                                return false;
                            }
                            choiceCount++;
                        }
                    }
                }
            }

            return true;
        }
    }
}
