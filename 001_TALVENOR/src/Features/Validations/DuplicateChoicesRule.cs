/*
 * Rejects a list of entry rows when two entered rows on the same EventDate share a choice number.
 * Tour and non-tour rows are checked separately. Rows with a choice of zero or none are ignored,
 * and a null list passes.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class DuplicateChoicesRule : IValidationRule<List<EntryDetail>>
    {
        public DuplicateChoicesRule()
        {
            ValidationMessage = Resources.DuplicateChoicesRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            if (value != null)
            {
                if (value.Any(w => w.IsTourEvent && w.EntryStatus == "E"))
                {
                    // Example: tour rows on one day with choices 1, 2 and 1 form a group of three
                    // with only two distinct values, so the check fails. A tour row and a non-tour
                    // row both at choice 1 on that day pass, because they fall in different
                    // groups.
                    var SameDay = value.Where(w => w.IsTourEvent && w.EntryStatus == "E" && w.Choice > 0).GroupBy(g => g.EventDate).ToList();

                    foreach (var day in SameDay)
                    {
                        var TournamentSelected = day.Select(s => s.Choice).ToList();
                        if (TournamentSelected.Count != TournamentSelected.Distinct().Count())
                            return false;
                    }
                }

                if (value.Any(w => !w.IsTourEvent && w.EntryStatus == "E"))
                {
                    var SameDay = value.Where(w => !w.IsTourEvent && w.EntryStatus == "E" && w.Choice > 0).GroupBy(g => g.EventDate).ToList();

                    foreach (var day in SameDay)
                    {
                        var USTAMateSelected = day.Select(s => s.Choice).ToList();
                        if (USTAMateSelected.Count != USTAMateSelected.Distinct().Count())
                            return false;
                    }
                }
            }

            return true;
        }
    }
}
