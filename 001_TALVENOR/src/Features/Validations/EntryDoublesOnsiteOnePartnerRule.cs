/*
 * Allows at most one distinct partner across entered on-site doubles rows that name a partner.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class EntryDoublesOnsiteOnePartnerRule : IValidationRule<List<EntryDetail>>
    {
        public EntryDoublesOnsiteOnePartnerRule()
        {
            ValidationMessage = Resources.EntryDoublesOnsiteOnePartnerRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            // Example: partner ids A and A give one distinct value and pass, while A and B give
            // two and fail. Rows without a partner are skipped. The list must not be null, since
            // Where is called on it directly.
            if (value.Where(w => w.IsDouble && w.IsDoublesOnSiteEntry && w.EntryStatus == "E" && w.PartnerId != null)
                    .Select(s => s.PartnerId)
                    .ToList().Distinct().Count() > 1)
                return false;

            return true;
        }
    }
}
