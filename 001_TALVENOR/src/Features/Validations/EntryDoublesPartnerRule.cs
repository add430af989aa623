/*
 * Fails when any entered doubles row has no partner id.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class EntryDoublesPartnerRule : IValidationRule<List<EntryDetail>>
    {
        public EntryDoublesPartnerRule()
        {
            ValidationMessage = Resources.EntryDoublesPartnerRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            // Singles rows and rows that are not entered are ignored, and an empty list passes.
            // The list itself must not be null.
            if (value.Any(w => w.IsDouble && w.EntryStatus == "E" && w.PartnerId == null))
                return false;

            return true;
        }
    }
}
