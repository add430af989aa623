using System.Globalization;
using System.Text.Json.Nodes;
using TALVENOR.Features.Entries;
using TALVENOR.Features.Players;
using Xunit;

namespace TALVENOR.Tests
{
    /// <summary>
    /// The entry jobs from the Entries tab. The seed's first singles deadline week has Grand Slam of the South and
    /// Alpine Open (entered, 1st choice) in the tour group and Highland Challenger in the challenger group.
    /// </summary>
    public class EntriesTests : AppTest
    {
        /// <summary>
        /// Opens Entries from its tab menu and returns only once Grand Slam of the South shows, so
        /// the first singles week is loaded before any picker is tapped.
        /// </summary>
        void OpenEntries()
        {
            Phone.Tab("Entries");
            Phone.Select("ENTRIES");
            Phone.WaitForPage<EntriesPage>();
            Phone.WaitFor("GRAND SLAM OF THE SOUTH");
        }

        /// <summary>Sets a status or choice picker: taps the first one showing that text, then picks the item.</summary>
        void Set(string shown, string item)
        {
            // Because a set picker no longer shows its old text, calling Set twice with "Not
            // Entered" reaches two different rows: the first call enters Grand Slam of the South,
            // and the second enters Highland Challenger.
            Phone.Tap(shown);
            Phone.Select(item);
            // Settling lets the picked value reach the page before the next step reads or taps the
            // screen.
            Phone.Settle();
        }

        /// <summary>Goes back from the receipt through the confirmation to the entries, which are read again.</summary>
        void BackFromTheReceipt(string loaded)
        {
            Phone.Back();
            Phone.WaitForPage<EntryConfirmPage>();
            Phone.Back();
            Phone.WaitForPage<EntriesPage>();
            // The page starts reading the entries again when it appears; WaitLoaded then waits for
            // the given text and for the busy mark to clear, so the next tap is not ignored.
            Phone.Settle();
            WaitLoaded(loaded);
        }

        /// <summary>
        /// SingleOrDefault returns null when player P001 has no entry of that match type for the
        /// event, and throws if two are stored, so a duplicated save fails the test.
        /// </summary>
        JsonObject Entry(string matchType, int eventId) => State.Entries.SingleOrDefault(x =>
            x["playerId"]?.ToString() == "P001" && (int)x["eventId"] == eventId && x["matchType"]?.ToString() == matchType);

        /// <summary>An event's deadline as the deadline filter lists it.</summary>
        string Deadline(int eventId, string key) =>
            DateTime.Parse((string)State.Event(eventId)[key], CultureInfo.InvariantCulture).ToString("dd MMM yyyy", CultureInfo.InvariantCulture).ToUpper();

        /// <summary>
        /// Enters Grand Slam of the South (106) with 2nd choice and Highland Challenger (203) with
        /// 1st choice. Alpine Open, already entered with 1st choice in the seed, is left unchanged.
        /// </summary>
        [Fact]
        public void TwoSinglesEntriesWithChoicesAreConfirmedReceiptedAndStored()
        {
            SignIn();
            OpenEntries();
            Set("Not Entered", "Entered");
            Set("Select", "2nd choice");
            Set("Not Entered", "Entered");
            Set("Select", "1st choice");
            Phone.Tap("SUBMIT");
            Phone.WaitForPage<EntryConfirmPage>();
            var confirm = Phone.WaitFor("You are entering 2 of 3");
            Assert.Contains("GRAND SLAM OF THE SOUTH", confirm);
            Assert.Contains("HIGHLAND CHALLENGER", confirm);
            Phone.Tap("CONFIRM");
            Phone.WaitForPage<EntryReceiptPage>();
            var receipt = Phone.WaitFor("Your singles entries have been submitted");
            Assert.Contains("GRAND SLAM OF THE SOUTH", receipt);
            Assert.Contains("HIGHLAND CHALLENGER", receipt);
            // Reads the status and choice straight from the server state, so the test checks what
            // was sent and not only what the receipt printed.
            Assert.Equal(("E", 2), ((string)Entry("Singles", 106)["status"], (int)Entry("Singles", 106)["choice"]));
            Assert.Equal(("E", 1), ((string)Entry("Singles", 203)["status"], (int)Entry("Singles", 203)["choice"]));
            Phone.Tap("Done");
            Phone.WaitForPage<EntriesMenuPage>();
            // Done leads back to the menu; reopening the entries reads them from the server, so
            // the saved choice shows and no row is left Not Entered.
            OpenEntries();
            var reread = Phone.Settle();
            Assert.DoesNotContain("Not Entered", reread);
            Assert.Contains("2nd Choice", reread);
        }

        /// <summary>
        /// Enters Northern Championships in doubles with a partner found through the player search
        /// page, then checks the stored partner id.
        /// </summary>
        [Fact]
        public void DoublesEntryWithAPartnerFoundByName()
        {
            SignIn();
            OpenEntries();
            Phone.Tap("SINGLES");
            Phone.Select("DOUBLES");
            Phone.WaitFor("NORTHERN CHAMPIONSHIPS");
            Set("Not Entered", "Entered");
            Phone.Tap("Search Player");
            Phone.WaitForPage<PlayerSearchPage>();
            Phone.Type("SEARCH", "Castell");
            Phone.WaitFor("B. CASTELL");
            Phone.Type("SEARCH", "Keller");
            // Searching Keller replaces the earlier Castell result rather than adding to it.
            Assert.DoesNotContain("B. CASTELL", Phone.WaitFor("No players found"));  // the only Keller is inactive
            Phone.Type("SEARCH", "Castell");
            Phone.WaitFor("B. CASTELL");
            Phone.Tap("Select");
            Phone.WaitForPage<EntriesPage>();
            Phone.WaitFor("Castell, Bruno (ESP)");
            Set("Select", "1st choice");
            Phone.Tap("SUBMIT");
            Phone.WaitForPage<EntryConfirmPage>();
            Assert.Contains("Castell, Bruno (ESP)", Phone.WaitFor("NORTHERN CHAMPIONSHIPS"));
            Phone.Tap("CONFIRM");
            Phone.WaitForPage<EntryReceiptPage>();
            Phone.WaitFor("Your doubles entries have been submitted");
            // P002 is the partner the search picked; the stored entry holds the partner's id, not
            // the shown name.
            Assert.Equal("P002", (string)Entry("Doubles", 105)["partnerId"]);

            // Back on the entries, they are read again: the saved entry is no change.
            BackFromTheReceipt("Castell, Bruno (ESP)");
            // The entry reloaded after the save matches the page's values, so submitting again is
            // refused as no change.
            Phone.Tap("SUBMIT");
            Phone.WaitFor("You have not changed any entries");
        }

        /// <summary>
        /// Picking Metropolitan Masters' week must drop both events of the first week from the
        /// list.
        /// </summary>
        [Fact]
        public void SwitchingTheWeekListsOnlyThatWeeksEvents()
        {
            SignIn();
            OpenEntries();
            // Tapping the current week's label opens the week list, and Select picks another week
            // by its label, both built by Deadline from State.
            Phone.Tap(Deadline(106, "SglEntryDeadline"));
            Phone.Select(Deadline(108, "SglEntryDeadline"));
            var screen = Phone.WaitFor("METROPOLITAN MASTERS");
            Assert.DoesNotContain("GRAND SLAM OF THE SOUTH", screen);
            Assert.DoesNotContain("HIGHLAND CHALLENGER", screen);

            // Back from doubles, singles shows its first week again, as its date says.
            Phone.Tap("SINGLES");
            Phone.Select("DOUBLES");
            Phone.WaitFor("NORTHERN CHAMPIONSHIPS");
            Phone.Tap("DOUBLES");
            Phone.Select("SINGLES");
            Assert.DoesNotContain("METROPOLITAN MASTERS", Phone.WaitFor("GRAND SLAM OF THE SOUTH"));
        }

        // Back from the receipt the entries are read again, so a setting put back to its value before the save is a change.
        [Fact]
        public void ASettingPutBackToItsValueBeforeASaveIsSubmitted()
        {
            // The switch has no text of its own, so its number is taken from the Show listing: the
            // lazy match finds the first "[n] switch" after ALPINE OPEN, and the test taps "#n".
            void ToggleAlpineProtectedRanking() =>
                Phone.Toggle("#" + System.Text.RegularExpressions.Regex.Match(Phone.Show(), @"ALPINE OPEN[\s\S]*?\[(\d+)\] switch").Groups[1].Value);
            SignIn();
            OpenEntries();
            // The first toggle is saved; after the reload the second toggle puts the switch back
            // to its value before that save, and the page still counts it as a change.
            ToggleAlpineProtectedRanking();
            Phone.Tap("SUBMIT");
            Phone.WaitForPage<EntryConfirmPage>();
            Phone.Tap("CONFIRM");
            Phone.WaitForPage<EntryReceiptPage>();
            BackFromTheReceipt("ALPINE OPEN");
            ToggleAlpineProtectedRanking();
            Phone.Tap("SUBMIT");
            Phone.WaitForPage<EntryConfirmPage>();
            Assert.Contains("ALPINE OPEN", Phone.WaitFor("You are entering"));
        }

        // The filter's Tournament Name tab, when the tournaments can't be read, leaves the page running.
        [Fact]
        public void TournamentFilterWhoseCallFailsDoesNotCrash()
        {
            SignIn();
            OpenEntries();
            lock (State.Lock) State.Event(110)["SglEntryDeadline"] = "unreadable";
            // Crashes swaps Console.Error while the steps run, and an empty result means no
            // exception escaped on the main thread.
            Assert.Empty(Crashes(() =>
            {
                Phone.Tap(Deadline(106, "SglEntryDeadline"));
                Phone.Tap("Tournament Name");
            }));
        }

        /// <summary>
        /// Three selections that break rules are each refused with their own message, and the
        /// activity count shows that none of them was sent.
        /// </summary>
        [Fact]
        public void ASelectionThatBreaksARuleShowsItsMessageAndSendsNothing()
        {
            SignIn();
            // The week of Metropolitan Masters closes a few seconds from now (New York time, as the tour's clock).
            var closes = TalvenorServer.State.Now.AddSeconds(5);
            lock (State.Lock) State.Event(108)["SglEntryDeadline"] = closes.ToString("yyyy-MM-ddTHH:mm:ss");
            var activity = State.Activity.Count;
            Phone.Tab("Entries");
            Phone.Select("ENTRIES");
            Phone.WaitFor("METROPOLITAN MASTERS");
            Set("Not Entered", "Entered");
            Set("Select", "1st choice");
            // Sleeps until the deadline plus 1.5 s of margin; Math.Max keeps the wait at zero if
            // the deadline has already passed.
            Thread.Sleep(Math.Max(0, (int)(closes - TalvenorServer.State.Now).TotalMilliseconds) + 1500);
            Phone.Tap("SUBMIT");
            Phone.WaitFor("The entry deadline has passed");

            Phone.Tap(Deadline(108, "SglEntryDeadline"));
            Phone.Select(Deadline(106, "SglEntryDeadline"));
            Phone.WaitFor("GRAND SLAM OF THE SOUTH");
            // A choice on an event that is not entered is refused. Entering Grand Slam of the
            // South with 1st choice then clashes with Alpine Open, which already holds 1st choice
            // in that week.
            Set("Select", "1st choice");
            Phone.Tap("SUBMIT");
            Phone.WaitFor("A choice is set on a tournament you have not entered");
            Set("Not Entered", "Entered");
            Phone.Tap("SUBMIT");
            Phone.WaitFor("Two tournaments in the same week have the same choice");

            // The backend holds a doubles entry with the player as his own partner.
            lock (State.Lock)
            {
                // Edits the stored doubles entry for Alpine Open directly, so the page loads a
                // partner equal to the signed-in player.
                Entry("Doubles", 107)["partnerId"] = "P001";
                Entry("Doubles", 107)["choice"] = 1;
            }
            Phone.Tap("SINGLES");
            Phone.Select("DOUBLES");
            Phone.WaitFor("NORTHERN CHAMPIONSHIPS");
            Phone.Tap(Deadline(105, "DblEntryDeadline"));
            Phone.Select(Deadline(107, "DblEntryDeadline"));
            Phone.WaitFor("ALPINE OPEN");
            Phone.Tap("SUBMIT");
            Phone.WaitFor("You cannot choose yourself as your doubles partner");
            Phone.Settle();
            // The page stays on the entries, and the activity count is unchanged from before any
            // of the three refused submits.
            Assert.IsType<EntriesPage>(Phone.Current);
            Assert.Equal(activity, State.Activity.Count);
        }

        [Fact]
        public void OnSiteDoublesSectionShowsItsDescriptionAndDeadline()
        {
            SignIn();
            OpenEntries();
            Phone.Tap("SINGLES");
            Phone.Select("DOUBLES ON-SITE");
            // Unlike the Deadline helper, this label is not upper-cased, as the on-site section
            // prints it.
            var deadline = DateTime.Parse((string)State.Event(105)["EventDblOnSiteDeadlinePVB"], CultureInfo.InvariantCulture);
            var screen = Phone.WaitFor("Entry deadline: " + deadline.ToString("dd MMM yyyy", CultureInfo.InvariantCulture));
            Assert.Contains("Doubles on-site sign-in closes", screen);
        }

        /// <summary>
        /// After a United Cup registration, Done returns to the entries page, not the menu, and the
        /// reloaded cup row is no longer Not Entered.
        /// </summary>
        [Fact]
        public void CupEntryIsRegisteredAndDoneReopensTheCupSection()
        {
            SignIn();
            OpenEntries();
            Phone.Tap("SINGLES");
            Phone.Select("UNITED CUP");
            Phone.WaitFor("QUATEZO CUP");
            Set("Not Entered", "Entered");
            Phone.Tap("SUBMIT");
            Phone.WaitForPage<EntryConfirmPage>();
            Phone.Tap("CONFIRM");
            Phone.WaitForPage<EntryReceiptPage>();
            Phone.WaitFor("Your United Cup entry has been submitted");
            Assert.Contains(State.CupRegistrations, r => r["playerId"]?.ToString() == "P001");
            Phone.Tap("Done");
            Phone.WaitForPage<EntriesPage>();
            Assert.DoesNotContain("Not Entered", Phone.WaitFor("QUATEZO CUP"));
        }

        [Fact]
        public void SubmittingWithNothingChangedShowsTheNoChangeMessage()
        {
            SignIn();
            OpenEntries();
            // The activity count taken before SUBMIT shows that the no-change message sends
            // nothing.
            var activity = State.Activity.Count;
            Phone.Tap("SUBMIT");
            Phone.WaitFor("You have not changed any entries");
            Assert.IsType<EntriesPage>(Phone.Current);
            Assert.Equal(activity, State.Activity.Count);
        }
    }
}
