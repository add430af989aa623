/*
 * Covers the Entries-menu pages other than entries: acceptance and preliminary lists, find a
 * partner and protected ranking. Open signs in as a named user, whose role decides what the menu
 * offers, and taps a menu item. The tests then read the screen text line by line and match it with
 * regexes, with Names collecting the "Last, First" lines between two headings. The protected
 * ranking test also checks the server's stored player record before and after applying.
 */
using System.Text.RegularExpressions;
using TALVENOR.Features.Acceptance;
using TALVENOR.Features.Entries;
using TALVENOR.Features.Partner;
using TALVENOR.Features.Preliminary;
using TALVENOR.Features.Ranking;
using Xunit;
using R = TALVENOR.Features.Localization.Resources;

namespace TALVENOR.Tests
{
    /// <summary>Acceptance and preliminary lists, find a partner and protected ranking, each opened from the Entries
    /// menu by a role the menu shows it to.</summary>
    public class ListsPartnerRankingTests : AppTest
    {
        void Open(string user, string menuItem)
        {
            SignIn(user);
            Phone.Tab("Entries");
            Phone.WaitForPage<EntriesMenuPage>();
            Phone.Tap(menuItem);
        }

        /// <summary>The "Last, First" names listed between two headings of the screen.</summary>
        static string[] Names(string screen, string from, string to) =>
            Regex.Matches(Regex.Match(screen, $@"(?s)\n{from}\r?\n(.*?)\n{to}").Groups[1].Value, @"(?m)^([A-Z]\w+, [A-Z]\w+)\r?$")
                .Select(m => m.Groups[1].Value).ToArray();

        [Fact]
        public void ChoosingAnEventShowsItsSinglesListSplitAtTheCutOffAndSortsByNameOrRank()
        {
            Open("other", "ACCEPTANCE LISTS");
            Phone.WaitForPage<AcceptancePage>();
            Phone.Tap("SELECT A TOURNAMENT");
            Phone.Select("Northern Championships");
            var screen = Phone.WaitFor("Jansen, Nils");
            // \r?\n accepts either line ending, as in every pattern here.
            Assert.Matches(@"Original cut-off\r?\n42\r?\n", screen);
            Assert.Matches(@"Direct acceptances\r?\n4\r?\n", screen);
            // The cut-off is the ranking of the last direct acceptance: the four ranked within it make the main draw.
            Assert.Equal(new[] { "Souza, Gabriel", "Weber, Carl", "Ferri, Luca", "Morel, Alex" }, Names(screen, "MAIN DRAW", "ALTERNATES"));
            Assert.Equal(new[] { "Castell, Bruno", "Petrov, Ivan", "Mori, Kenji", "Novak, Elias", "Alves, Marco", "Jansen, Nils" },
                Names(screen, "ALTERNATES", "PR = "));
            // Alternates are numbered from 1, and each name is followed by its ranking.
            Assert.Matches(@"ALTERNATES(?s:.*)\n1\r?\nCastell, Bruno\r?\n57\r?\n", screen);

            // "Player" sorts the main draw by name. The first "Rank" tap restores ascending rank
            // order and the second reverses it.
            Phone.Tap("Player");
            Assert.Equal(new[] { "Ferri, Luca", "Morel, Alex", "Souza, Gabriel", "Weber, Carl" }, Names(Phone.Screen, "MAIN DRAW", "ALTERNATES"));
            Phone.Tap("Rank");
            Assert.Equal(new[] { "Souza, Gabriel", "Weber, Carl", "Ferri, Luca", "Morel, Alex" }, Names(Phone.Screen, "MAIN DRAW", "ALTERNATES"));
            Phone.Tap("Rank");
            Assert.Equal(new[] { "Morel, Alex", "Ferri, Luca", "Weber, Carl", "Souza, Gabriel" }, Names(Phone.Screen, "MAIN DRAW", "ALTERNATES"));
        }

        [Fact]
        public void DoublesOnSiteAndCupListsShow()
        {
            Open("player", "ACCEPTANCE LISTS");
            Phone.WaitForPage<AcceptancePage>();
            Phone.Tap("SINGLES");
            Phone.Select("DOUBLES");
            Phone.Tap("SELECT A TOURNAMENT");
            Phone.Select("Capital Open");
            var screen = Phone.WaitFor("Ferri, Luca");
            // A doubles row is a position, both partners' names on separate lines, and then a
            // number.
            Assert.Matches(@"MAIN DRAW(?s:.*)\n1\r?\nHart, Dylan\r?\nLindqvist, Hugo\r?\n78\r?\n2\r?\nWeber, Carl\r?\nFerri, Luca\r?\n197\r?\nALTERNATES", screen);

            Phone.Tap("DOUBLES");
            Phone.Select("DOUBLES ON-SITE");
            Assert.Contains("VIEW LIST", Phone.WaitFor("Capital Open - on-site doubles"));

            Phone.Tap("DOUBLES ON-SITE");
            Phone.Select("UNITED CUP");
            Assert.Contains("QUATEZO Cup acceptance lists", Phone.WaitFor("Team acceptance list"));
        }

        [Fact]
        public void APreliminaryListForAChosenTournamentShowsItsPlayers()
        {
            Open("agent", "PRELIMINARY LISTS");
            Phone.WaitForPage<PreliminaryListPage>();
            Phone.Tap("SELECT A TOURNAMENT");
            Phone.Select("NORTHERN CHAMPIONSHIPS");
            var screen = Phone.WaitFor("N. Jansen");
            // Preliminary rows show a position, an initial and last name, a bracketed field that
            // is empty or holds a number, and a ranking.
            Assert.Matches(@"(?s)\n1\r?\nG. Souza\r?\n\[\]\r?\n9\r?\n.*\n4\r?\nA. Morel\r?\n\[1\]\r?\n42\r?\n.*\n10\r?\nN. Jansen\r?\n\[\]\r?\n210", screen);
        }

        [Fact]
        public void FindAPartnerListsTheWeeksWithThePlayersLookingForOne()
        {
            Open("coach", "FIND A PARTNER");
            Phone.WaitForPage<FindPartnerPage>();
            var screen = Phone.WaitFor("Lindqvist, Hugo");
            // The week header is event 107's date as "dd MMM" in capitals, for example "11 JAN"
            // for 2027-01-11.
            var week = TalvenorServer.State.D(State.Event(107), "EventDate").ToString("dd MMM").ToUpper();
            Assert.Matches($@"(?s){week}\r?\nTournament\r?\nPlayer\r?\nRank\r?\nAlpine Open\r?\nAlves, Marco \(POR\)\r?\n60\r?\n"
                + @".*Metropolitan Masters\r?\nNovak, Elias \(CZE\)\r?\n51\r?\n.*Sunset Open\r?\nLindqvist, Hugo \(SWE\)\r?\n45", screen);
        }

        [Fact]
        public void APlayerWhoCanApplyForAProtectedRankingConfirmsAndThenSeesItPending()
        {
            Open("registered", "PROTECTED RANKING");
            Phone.WaitForPage<ProtectedRankingPage>();
            Phone.Tap("APPLY");
            // Answering No leaves the APPLY button in place and the stored applied date still
            // null.
            Phone.Answer("No");
            Assert.Contains("APPLY", Phone.Settle());
            Assert.Null(State.Player("P004")["protectedRankingAppliedDate"]);

            Phone.Tap("APPLY");
            Phone.Answer("Yes");
            // Yes replaces the button with the submitted message and makes the server store an
            // applied date for the player.
            Assert.DoesNotContain("APPLY", Phone.WaitFor(R.PRRequestSubmittedMsg));
            Assert.NotNull(State.Player("P004")["protectedRankingAppliedDate"]);

            // Opened again, the page reads the summary anew and still shows the request pending.
            Phone.Back();
            Phone.WaitForPage<EntriesMenuPage>();
            Phone.Tap("PROTECTED RANKING");
            Phone.WaitForPage<ProtectedRankingPage>();
            Assert.DoesNotContain("APPLY", Phone.WaitFor(R.PRRequestSubmittedMsg));
        }

        [Fact]
        public void AnApprovedPlayerSeesTheEligibleDatesAndTournaments()
        {
            Open("player", "PROTECTED RANKING");
            Phone.WaitForPage<ProtectedRankingPage>();
            var screen = Phone.WaitFor("Riviera Masters");
            Assert.Matches(@"Singles : 30\r?\nDoubles : 70\r?\n", screen);
            // Both dates are relative to State.Today and formatted as "dd MMM yyyy".
            Assert.Contains($"Eligible from : {State.Today.AddDays(-60):dd MMM yyyy}", screen);
            Assert.Contains($"Expires on : {State.Today.AddDays(200):dd MMM yyyy}", screen);
            Assert.Matches(@"Singles : 7\r?\nDoubles : 3\r?\n", screen);
            Assert.Matches(@"No.\r?\nSingles\r?\nDoubles\r?\n1\r?\nRiviera Masters", screen);
            // An approved player is not offered APPLY.
            Assert.DoesNotContain("APPLY", screen);
        }
    }
}
