/*
 * Fails when the singles or doubles entry deadline has already passed in New York time. Only the
 * first singles row and the first doubles row are looked at.
 */
using TALVENOR.Framework.Validations;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Entries.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALVENOR.Features.Validations
{
    public class EntryDeadlineMetRule : IValidationRule<List<EntryDetail>>
    {
        public EntryDeadlineMetRule()
        {
            ValidationMessage = Resources.EntryDeadlineMetRuleText;
        }

        public string ValidationMessage { get; set; }

        public bool Check(List<EntryDetail> value)
        {
            var utcNow = DateTime.UtcNow;
            var tzi = TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
            // Deadlines are compared with this New York clock time, not with UTC.
            var EffectiveDate = TimeZoneInfo.ConvertTimeFromUtc(utcNow, tzi);

            if (value != null)
            {
                // If there is no singles row, the ?. yields null and the comparison is false, so
                // this check passes; the same holds for doubles below.
                if (value.FirstOrDefault(f => !f.IsDouble)?.SglEntryDeadline < EffectiveDate)
                    return false;

                if (value.FirstOrDefault(f => f.IsDouble)?.DblEntryDeadline < EffectiveDate)
                    return false;
            }

            return true;
        }
    }
}
