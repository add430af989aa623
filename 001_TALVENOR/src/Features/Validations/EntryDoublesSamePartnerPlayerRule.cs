/*
 * Fails when an entered doubles row names the signed-in player as their own partner.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class EntryDoublesSamePartnerPlayerRule : IValidationRule<List<EntryDetail>>
    {
        public EntryDoublesSamePartnerPlayerRule()
        {
            ValidationMessage = Resources.EntryDoublesSamePartnerPlayerRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            // App.UserSession is read only for entered doubles rows, because && stops earlier for
            // every other row. It must therefore be set whenever such a row is checked.
            if (value.Any(w => w.IsDouble && w.EntryStatus == "E" && w.PartnerId == App.UserSession.PlayerId))
                return false;

            return true;
        }
    }
}
