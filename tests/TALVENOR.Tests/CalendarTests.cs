/*
 * Drives the Calendar tab through the phone driver and checks each list against the server's
 * events and seed. Events turns server events into the names and week headers the app should show.
 * Listed parses the screen text into name-to-week pairs, and WaitForList polls until the two sets
 * match. Every test starts with OpenCalendar, which signs in and waits for the current year's
 * list, and then switches filters, sections or search pages. One test removes a section from the
 * seed to make it fail, then restores it so the retry succeeds.
 */
using System.Text.Json.Nodes;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Tournament;
using Xunit;

namespace TALVENOR.Tests
{
    /// <summary>The calendar tab: calendar by week, cut-offs, detail sheets, hotels, visas, transport and search.</summary>
    public class CalendarTests : AppTest
    {
        /// <summary>
        /// Names are upper-cased because the list shows tournaments in capitals. The result is the
        /// key that screen and server are compared on.
        /// </summary>
        static string Name(JsonNode e) => ((string)e["EventDisplayName"]).ToUpper();

        /// <summary>
        /// Formats the event date like the week headers, so an EventDate of 2027-01-04 gives "04
        /// JAN 2027".
        /// </summary>
        static string Week(JsonNode e) => DateTime.Parse((string)e["EventDate"]).ToString("dd MMM yyyy").ToUpper();

        /// <summary>The server's events of a year, at a level (null: all), in date order.</summary>
        List<JsonObject> Events(int year, string level = null) => State.Events
            .Where(e => (int)e["EventYear"] == year && (level == null || (string)e["EventLevel"] == level))
            .OrderBy(e => (string)e["EventDate"]).ToList();

        /// <summary>
        /// The year comes from State.Today rather than the machine clock, so it follows the test
        /// state's notion of today.
        /// </summary>
        int Year => State.Today.Year;

        /// <summary>Each listed tournament with the week header above it (null when the list has no headers).</summary>
        static Dictionary<string, string> Listed(string screen)
        {
            // Stays null until the first "# " header line. Lists without week headers therefore
            // map every tournament to null, which is what WaitForList expects when byWeek is
            // false.
            string week = null;
            var listed = new Dictionary<string, string>();
            foreach (var line in screen.Split('\n').Select(l => l.Trim()))
            {
                // Each item line takes the most recent header as its week. Its name is the text
                // between the first pair of quotes, cut at " | ". A duplicate name overwrites the
                // earlier entry.
                if (line.StartsWith("# ")) week = line.Substring(2);
                else if (line.Contains("] item \"")) listed[line.Split('"')[1].Split(" | ")[0]] = week;
            }
            return listed;
        }

        /// <summary>Waits until the list shows these tournaments (under these weeks) and no others.</summary>
        void WaitForList(IEnumerable<JsonObject> events, bool byWeek = true)
        {
            // ToDictionary throws if two expected events share a display name, so a seed with
            // duplicate names would fail here rather than on screen.
            var expected = events.ToDictionary(Name, e => byWeek ? Week(e) : null);
            var deadline = DateTime.UtcNow.AddSeconds(15);
            // Polls every 100 ms for up to 15 s. Both sides are sorted by key before comparing, so
            // the screen order does not matter. An extra item, a missing one or a wrong week keeps
            // the loop waiting.
            while (DateTime.UtcNow < deadline && !Listed(Phone.Screen).OrderBy(p => p.Key).SequenceEqual(expected.OrderBy(p => p.Key)))
                Thread.Sleep(100);
            // Repeats the comparison as an assertion once the loop ends, so a timeout reports both
            // lists instead of passing silently.
            Assert.Equal(expected.OrderBy(p => p.Key), Listed(Phone.Screen).OrderBy(p => p.Key));
        }

        void OpenCalendar()
        {
            SignIn();
            Phone.Tab("Calendar");
            WaitForList(Events(Year));
        }

        /// <summary>Goes to another section through the header menu, named by the section shown now.</summary>
        void Section(string from, string to)
        {
            // The header menu is labelled with the section shown now, so that text is what opens
            // it.
            Phone.Tap(from);
            Phone.Select(to);
        }

        [Fact]
        public void TheCalendarListsTheYearByWeekAndItsFilterChangesTheType()
        {
            OpenCalendar();
            // The filter button shows its current value, so each switch taps the old label ("ALL",
            // then "CH") before picking the new one. The menu item "TOUR" maps to the level value
            // "Tour".
            Phone.Tap("ALL");
            Phone.Select("CH");
            WaitForList(Events(Year, "CH"));
            Phone.Tap("CH");
            Phone.Select("TOUR");
            WaitForList(Events(Year, "Tour"));
        }

        [Fact]
        public void CutOffsDetailSheetsHotelsVisasAndTransportShowTheirData()
        {
            OpenCalendar();
            Section("CALENDAR", "CUT-OFFS");
            // The cut-offs section lists only tour-level events, grouped by week.
            WaitForList(Events(Year, "Tour"));
            var first = Events(Year, "Tour").First();
            // The prize is formatted with n0 in the current culture after the currency symbol.
            // With a comma separator, a prize of 1500000 appears as 1,500,000.
            Assert.Contains($"{(string)first["CurrSymbol"]}{(int)first["Prize"]:n0}", Phone.Screen);
            Assert.Contains(DateTime.Parse((string)first["EventDate"]).ToString("dd MMM"), Phone.Screen);
            // The year picker is labelled with the year shown, so tapping it and choosing the
            // previous year switches the list to that year's tour events.
            Phone.Tap(Year.ToString());
            Phone.Select((Year - 1).ToString());
            WaitForList(Events(Year - 1, "Tour"));

            Section("CUT-OFFS", "DETAIL SHEET");
            // Detail sheets are listed without week headers, so only the names are compared.
            WaitForList(Events(Year), byWeek: false);
            Phone.Tap("ALL");
            Phone.Select("GS");
            WaitForList(Events(Year, "GS"), byWeek: false);

            // Hotels, visas and transport are read from the seed's tourInfo object, keyed first by
            // section and then by group ("Tour" or "Challenger").
            var tourInfo = State.Seed["tourInfo"];
            Section("DETAIL SHEET", "HOTELS");
            Phone.WaitFor((string)tourInfo["hotels"]["Tour"][0]["TournamentName"]);
            Phone.Tap("TOUR");
            Phone.Select("CHALLENGER");
            Phone.WaitFor((string)tourInfo["hotels"]["Challenger"][0]["TournamentName"]);
            Section("HOTELS", "VISAS");
            Phone.WaitFor((string)tourInfo["visas"]["Tour"][0]["TournamentName"]);
            Phone.Tap("TOUR");
            Phone.Select("CHALLENGER");
            // The challenger group on the visas screen is expected to show the empty-list message
            // rather than any row.
            Phone.WaitFor(Resources.EmptyMsg);
            Section("VISAS", "TRANSPORTATION");
            Phone.WaitFor((string)tourInfo["transportation"]["Tour"][0]["TournamentName"]);
        }

        [Fact]
        public void ADetailSheetButtonOpensItsAddress()
        {
            // Console output is captured because the tap is expected to log "[browser] " followed
            // by the address. The original writer is restored in finally, even if a step throws.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                OpenCalendar();
                Phone.Tap("DETAIL SHEET");
                // Settle lets the tap's work finish while output is still captured.
                Phone.Settle();
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains($"[browser] {(string)Events(Year).First()["DetailSheetPdfUrl"]}", output.ToString());
        }

        [Fact]
        public void SearchingWithThreeLettersNarrowsTheListAndFewerLettersDoNot()
        {
            OpenCalendar();
            // Takes the first three letters of the first event's name, lower-cased, so the search
            // is also exercised without matching case.
            var letters = Name(Events(Year).First()).Substring(0, 3).ToLower();
            var found = Events(Year).Where(e => Name(e).Contains(letters.ToUpper())).ToList();
            // The test proves nothing unless some events lack these letters, so it first asserts
            // that the search should narrow the list.
            Assert.True(found.Count < Events(Year).Count);

            Phone.Tap("Search");
            Phone.WaitForPage<TournamentGroupSearchPage>();
            Phone.Type("Search", letters);
            WaitForList(found);
            Phone.Type("Search", letters.Substring(0, 2));
            // With two letters the list is expected to be empty, not the full year.
            WaitForList(new List<JsonObject>());

            Phone.Back();
            // Back returns to the calendar. The detail sheet section has its own search page,
            // checked the same way without week headers.
            Section("CALENDAR", "DETAIL SHEET");
            WaitForList(Events(Year), byWeek: false);
            Phone.Tap("Search");
            Phone.WaitForPage<TournamentSearchPage>();
            Phone.Type("Search", letters);
            WaitForList(found, byWeek: false);
            Phone.Type("Search", letters.Substring(0, 2));
            WaitForList(new List<JsonObject>());
        }

        [Fact]
        public void ASectionThatFailsToLoadOffersToTryAgain()
        {
            OpenCalendar();
            // AsObject gives the live seed node, so removing "hotels" makes the server fail that
            // section. Putting the same node back before Try Again lets the retry load it.
            var tourInfo = State.Seed["tourInfo"].AsObject();
            var hotels = tourInfo["hotels"];
            tourInfo.Remove("hotels");
            Section("CALENDAR", "HOTELS");
            Phone.WaitFor(Resources.ErrorMessage);
            tourInfo["hotels"] = hotels;
            Phone.Tap(Resources.TryAgainText);
            Phone.WaitFor((string)hotels["Tour"][0]["TournamentName"]);
            Assert.DoesNotContain(Resources.ErrorMessage, Phone.Screen);
        }
    }
}
