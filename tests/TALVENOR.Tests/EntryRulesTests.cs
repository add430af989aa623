/*
 * Unit tests of the entry validation rules, with no app screen or server. Rows parses the compact
 * row notation into EntryDetail objects. Check creates a rule from its type with the parameterless
 * constructor and runs it on those rows. Each theory pairs a rule with rows and the expected
 * result, where true means the rows pass. The doubles-partner theories set App.UserSession's
 * player to P001 first, which is why a partner of P001 fails the same-player rule.
 */
using TALVENOR.Features.Entries.Models;
using TALVENOR.Features.TripWire;
using TALVENOR.Features.Validations;
using TALVENOR.Framework.Validations;
using Xunit;

namespace TALVENOR.Tests
{
    /// <summary>
    /// The entry rules EntriesPage runs on Submit, and the cup rule, on lists of rows written as
    /// "T|C (tour or challenger group) E|- (entered or not) cN (choice) wN (within) pr (protected ranking)
    /// d (doubles) o (doubles on-site) P00N (partner) @N (week) s±1|b±1 (singles or doubles deadline an hour
    /// before or after now, New York time)", rows separated by commas.
    /// </summary>
    public class EntryRulesTests
    {
        static List<EntryDetail> Rows(string spec)
        {
            // Deadlines are built from the current wall-clock time in New York, so "s-1" is an
            // hour before now there. This relies on the platform resolving the "America/New_York"
            // zone id.
            var newYork = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/New_York");
            return spec.Split(',').Select(row =>
            {
                var t = row.Trim().Split(' ');
                // Every row starts on 4 Jan 2027. Any second token other than "E" leaves the row
                // not entered (null status).
                var e = new EntryDetail { IsTourEvent = t[0] == "T", EntryStatus = t[1] == "E" ? "E" : null, EventDate = new DateTime(2027, 1, 4) };
                foreach (var x in t.Skip(2))
                {
                    // The number after the first letter: "c2" gives 2, and "s-1" or "s+1" give -1
                    // or 1 because int.TryParse accepts a sign. A token such as "pr" has no number
                    // and gives 0.
                    var n = x.Length > 1 && int.TryParse(x.Substring(1), out var v) ? v : 0;
                    switch (x[0])
                    {
                        case 'c': e.Choice = n; break;
                        case 'w': e.Within = n; break;
                        // The "pr" token is matched by its first letter only.
                        case 'p': e.UseProtectedRank = true; break;
                        case 'd': e.IsDouble = true; break;
                        // An on-site row is also marked as doubles.
                        case 'o': e.IsDouble = e.IsDoublesOnSiteEntry = true; break;
                        // The partner id keeps the whole token, such as "P002", and ignores the
                        // parsed number.
                        case 'P': e.PartnerId = x; break;
                        // "@N" moves the row N weeks later, so rows with different week offsets
                        // fall in different weeks. For example, "@1" gives 11 Jan 2027.
                        case '@': e.EventDate = e.EventDate.Value.AddDays(7 * n); break;
                        case 's': e.SglEntryDeadline = newYork.AddHours(n); break;
                        case 'b': e.DblEntryDeadline = newYork.AddHours(n); break;
                    }
                }
                return e;
            }).ToList();
        }

        /// <summary>
        /// A rule type needs a public parameterless constructor and must implement
        /// IValidationRule&lt;List&lt;EntryDetail&gt;&gt;, otherwise the cast or creation throws.
        /// </summary>
        static bool Check(Type rule, string rows) =>
            ((IValidationRule<List<EntryDetail>>)Activator.CreateInstance(rule)).Check(Rows(rows));

        [Theory]
        [InlineData(typeof(EntryEnteredRule), "T - c0, C -", false)]
        [InlineData(typeof(EntryEnteredRule), "C E c1", true)]
        [InlineData(typeof(ChoiceWithoutEntryRule), "T - c1", false)]
        [InlineData(typeof(ChoiceWithoutEntryRule), "C - c2", false)]
        [InlineData(typeof(ChoiceWithoutEntryRule), "T - c0, C E c1", true)]
        [InlineData(typeof(WithinWithoutEntryRule), "C - w2", false)]
        [InlineData(typeof(WithinWithoutEntryRule), "T - w0, T E c1 w2", true)]
        [InlineData(typeof(ProtectedRankingWithoutEntryRule), "T - pr", false)]
        [InlineData(typeof(ProtectedRankingWithoutEntryRule), "C - pr", false)]
        [InlineData(typeof(ProtectedRankingWithoutEntryRule), "T E c1 pr, C -", true)]
        [InlineData(typeof(EntryWithoutChoiceRule), "T E", false)]
        [InlineData(typeof(EntryWithoutChoiceRule), "C E c0", false)]
        [InlineData(typeof(EntryWithoutChoiceRule), "T E c1, C -", true)]
        public void RulesOnWhatIsEntered(Type rule, string rows, bool valid) => Assert.Equal(valid, Check(rule, rows));

        [Theory]
        [InlineData(typeof(DuplicateChoicesRule), "T E c1, T E c1", false)]
        [InlineData(typeof(DuplicateChoicesRule), "C E c2, C E c2", false)]
        [InlineData(typeof(DuplicateChoicesRule), "T E c1, C E c1", true)]
        [InlineData(typeof(DuplicateChoicesRule), "T E c1, T E c1 @1", true)]
        [InlineData(typeof(DuplicateChoicesRule), "T E c0, T E c0, T E c1, T - c1", true)]
        [InlineData(typeof(ValidChoiceSequenceRule), "T E c2, T E c1, T E c1 @1", true)]
        [InlineData(typeof(ValidChoiceSequenceRule), "T E c1, T E c3", false)]
        [InlineData(typeof(ValidChoiceSequenceRule), "T E c1, T E c0", false)]
        [InlineData(typeof(ValidChoiceSequenceRule), "C E c1, C E c0", true)]
        [InlineData(typeof(ValidChoiceSequenceRule), "C E c2", false)]
        [InlineData(typeof(WithinValidRule), "T E c1 w2, T - c2 w1", true)]
        [InlineData(typeof(WithinValidRule), "T E c2 w1", false)]
        [InlineData(typeof(WithinValidRule), "C E c2 w1", false)]
        public void RulesOnChoicesAndWithin(Type rule, string rows, bool valid) => Assert.Equal(valid, Check(rule, rows));

        [Theory]
        [InlineData(typeof(EntryDoublesPartnerRule), "T E c1 d", false)]
        [InlineData(typeof(EntryDoublesPartnerRule), "T E c1 d P002, T - d, C E c1", true)]
        [InlineData(typeof(EntryDoublesSamePartnerPlayerRule), "T E c1 d P001", false)]
        [InlineData(typeof(EntryDoublesSamePartnerPlayerRule), "T E c1 d P002, T - d P001", true)]
        [InlineData(typeof(EntryDoublesOnsiteOnePartnerRule), "T E c1 o P002, C E c1 o P003", false)]
        [InlineData(typeof(EntryDoublesOnsiteOnePartnerRule), "T E c1 o P002, C E c1 o P002, T E c1 o, T - o P004", true)]
        [InlineData(typeof(EntryDoublesOnsiteOnePartnerRule), "T E c1 d P002, C E c1 d P003", true)]
        public void RulesOnDoublesPartners(Type rule, string rows, bool valid)
        {
            // App.UserSession is a static member, so this sets the session player for the rest of
            // the process.
            App.UserSession = new SessionInfo { PlayerId = "P001" };
            Assert.Equal(valid, Check(rule, rows));
        }

        [Theory]
        [InlineData("T E c1 s-1", false)]
        [InlineData("T E c1 s+1", true)]
        [InlineData("T E c1 d b-1 s+1", false)]
        [InlineData("T E c1 d b+1 s-1", true)]
        public void DeadlineRuleTakesEachKindsDeadlineInNewYorkTime(string rows, bool valid) =>
            Assert.Equal(valid, Check(typeof(EntryDeadlineMetRule), rows));

        [Theory]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public void CupRuleAsksForRegistration(bool registered, bool valid) =>
            Assert.Equal(valid, new QuatezoCupEnteredRule().Check(new EntryQUATEZOCup { IsRegistered = registered }));
    }
}
