/*
 * Fails when a row that is not entered still asks to use a protected ranking.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class ProtectedRankingWithoutEntryRule : IValidationRule<List<EntryDetail>>
    {
        public ProtectedRankingWithoutEntryRule()
        {
            ValidationMessage = Resources.ProtectedRankingWithoutEntryRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            if (value != null)
            {
                // The tour and non-tour checks differ only in IsTourEvent, so together they fail
                // on any such row, whatever its event kind. Entered rows may use a protected
                // ranking freely.
                if (value.Any(w => w.IsTourEvent && w.EntryStatus != "E" && w.UseProtectedRank == true))
                    return false;

                if (value.Any(w => !w.IsTourEvent && w.EntryStatus != "E" && w.UseProtectedRank == true))
                    return false;
            }

            return true;
        }
    }
}
