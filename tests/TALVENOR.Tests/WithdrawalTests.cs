using System.Text.RegularExpressions;
using TALVENOR.Features.Entries;
using TALVENOR.Features.Validations;
using TALVENOR.Features.Withdrawals;
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Framework.Validations;
using Xunit;

namespace TALVENOR.Tests
{
    /// <summary>Withdrawals and entry activity of the seed player P001: singles in Capital Open (104, this week, withdrawal
    /// deadline passed), Northern Championships (105) and Alpine Open (107), doubles in Alpine Open with P002.</summary>
    public class WithdrawalTests : AppTest
    {
        const string NoSelection = "Please select at least one tournament to withdraw from.";

        /// <summary>The singles withdrawal deadline of an event as the date filter shows it.</summary>
        string Deadline(int eventId) =>
            TalvenorServer.State.D(State.Event(eventId), "SglWithdrawalDeadline").ToString("dd MMM yyyy").ToUpper();

        string Status(int eventId) => State.Entries.Single(x => x["playerId"].ToString() == "P001"
            && (int)x["eventId"] == eventId && x["matchType"].ToString() == "Singles")["status"].ToString();

        /// <summary>Signs in and opens Entries → Withdrawals; the first deadline (Capital Open's) is shown.</summary>
        void OpenWithdrawals(int eventId = 104)
        {
            SignIn();
            Phone.Tab("Entries");
            Phone.Tap("WITHDRAWALS");
            Phone.WaitFor("CAPITAL OPEN");
            if (eventId == 104) return;
            Phone.Tap(Deadline(104));
            Phone.Tap(Deadline(eventId));
            Phone.WaitFor(State.Event(eventId)["EventDisplayName"].ToString());
        }

        [Fact]
        public void WithdrawingBeforeTheDeadlineShowsOnConfirmationAndReceiptThenActivityShowsItWithdrawn()
        {
            OpenWithdrawals(105);
            Phone.Toggle("Withdraw");
            Phone.Tap("SUBMIT");
            Phone.WaitForPage<WithdrawalConfirmPage>();
            Assert.Contains("NORTHERN CHAMPIONSHIPS", Phone.Settle());
            Phone.Tap("CONFIRM");
            Phone.WaitForPage<WithdrawalReceiptPage>();
            Assert.Contains("NORTHERN CHAMPIONSHIPS", Phone.Settle());
            Assert.Equal("W", Status(105));

            Phone.Tap("DONE");
            Phone.Tap("ENTRY ACTIVITY");
            var screen = Phone.WaitFor("Alpine Open");
            var card = screen.Substring(screen.IndexOf("Northern Championships"), screen.IndexOf("Alpine Open") - screen.IndexOf("Northern Championships"));
            Assert.Contains("W/D", card);
            Assert.DoesNotContain("WITHDRAW", card);
        }

        [Fact]
        public void EventPastItsWithdrawalDeadlineOffersNoSwitch()
        {
            OpenWithdrawals();
            var screen = Phone.Settle();
            Assert.Contains("The withdrawal deadline has passed.", screen);
            Assert.DoesNotContain("switch \"Withdraw\"", screen);
        }

        [Fact]
        public void ConfirmingNothingShowsTheNoSelectionMessage()
        {
            OpenWithdrawals(105);
            Phone.Tap("SUBMIT");
            Phone.WaitFor(NoSelection);
            Assert.IsType<WithdrawalPage>(Phone.Current);
            Assert.Equal("E", Status(105));
        }

        // Cancel turns off every switch of the list, not only the first.
        [Fact]
        public void CancelTurnsEveryWithdrawSwitchOff()
        {
            State.SaveEntry("P001", State.Event(106), "Singles", "E", 2, null, false, null, false, false, DateTime.Now, "Seed");
            OpenWithdrawals(107);
            Phone.WaitFor("GRAND SLAM OF THE SOUTH");
            foreach (Match m in Regex.Matches(Phone.Show(), @"\[(\d+)\] switch ""Withdraw""")) Phone.Toggle("#" + m.Groups[1].Value);
            Assert.Equal(2, Regex.Matches(Phone.Screen, @"switch ""Withdraw"": on").Count);
            Phone.Tap("CANCEL");
            Assert.DoesNotContain("\"Withdraw\": on", Phone.Settle());
            Phone.Tap("SUBMIT");
            Phone.WaitFor(NoSelection);
        }

        // Shown again after another tab, the page answers a pick in its header with one load.
        [Fact]
        public void AHeaderPickAfterThePageIsShownAgainLoadsOnce()
        {
            OpenWithdrawals();
            Phone.Tab("Home");
            Phone.Tab("Entries");
            Phone.WaitFor("CAPITAL OPEN");
            Phone.Settle();
            Phone.Tap("SINGLES");
            Phone.Select("DOUBLES");
            Phone.WaitFor("ALPINE OPEN");
            Phone.Settle();
            lock (State.Lock) Assert.Single(State.Audits, a => a["audit"]["pageVisited"]?.ToString() == "Withdrawal/Doubles");
        }

        // On doubles, Tournament Name lists only events with a doubles withdrawal deadline, and a pick shows that event's.
        [Fact]
        public void ADoublesTournamentPickedByNameShowsItsDeadline()
        {
            State.SaveEntry("P001", State.Event(106), "Doubles", "E", null, 0, false, "P002", false, false, DateTime.Now, "Seed");
            lock (State.Lock) State.Event(107).Remove("DblWithdrawalDeadline");
            OpenWithdrawals();
            Phone.Tap("SINGLES");
            Phone.Select("DOUBLES");
            Phone.WaitFor("ALPINE OPEN");
            Phone.Tap("01 JAN 0001");  // Alpine Open's week: it has no doubles withdrawal deadline
            Phone.Tap("Tournament Name");
            Phone.Select("Grand Slam of the South");
            Phone.WaitFor("Withdrawal deadline: " + Deadline(106));
        }

        // With no doubles withdrawals, the filter's tabs list no singles tournaments and leave the page running.
        [Fact]
        public void FilterTabsWithNothingToWithdrawListNothingAndDoNotCrash()
        {
            lock (State.Lock) State.Entries.RemoveAll(x => x["playerId"].ToString() == "P001" && x["matchType"].ToString() == "Doubles");
            OpenWithdrawals();
            Phone.Tap("SINGLES");
            Phone.Select("DOUBLES");
            Phone.WaitFor("NO TOURNAMENTS TO WITHDRAW FROM");
            Assert.Empty(Crashes(() =>
            {
                Phone.Tap("#2");
                Phone.Tap("Tournament Name");
                Assert.DoesNotContain("Capital Open", Phone.Settle());
                Phone.Tap("Deadline Date");
            }));
        }

        // Tournament Name, when the tournaments can't be read, leaves the page running.
        [Fact]
        public void TournamentFilterWhoseCallFailsDoesNotCrash()
        {
            OpenWithdrawals();
            lock (State.Lock) State.Event(105)["EventEndDate"] = "unreadable";
            Assert.Empty(Crashes(() =>
            {
                Phone.Tap(Deadline(104));
                Phone.Tap("Tournament Name");
            }));
        }

        // The server refuses a withdrawal once its deadline has passed; nothing saved shows the alert, no receipt.
        [Fact]
        public void ConfirmAfterTheDeadlinePassedSavesNothingAndShowsTheAlert()
        {
            OpenWithdrawals(105);
            Phone.Toggle("Withdraw");
            Phone.Tap("SUBMIT");
            Phone.WaitForPage<WithdrawalConfirmPage>();
            State.Event(105)["SglWithdrawalDeadline"] = TalvenorServer.State.Now.AddMinutes(-1).ToString("s");
            Phone.Tap("CONFIRM");
            Phone.WaitFor("Your withdrawal could not be submitted.");
            Phone.TapOutside();
            Phone.WaitForPage<WithdrawalConfirmPage>();
            Assert.Equal("E", Status(105));
        }

        // Submit goes on only when every toggled event allows the withdrawal.
        [Theory]
        [InlineData(true, WithdrawalEligibility.AllowedToWithdrawal, WithdrawalEligibility.AllowedToWithdrawal)]
        [InlineData(false, WithdrawalEligibility.AllowedToWithdrawal, WithdrawalEligibility.IneligibleAfterTheWithdrawalDeadline)]
        [InlineData(false, WithdrawalEligibility.IneligibleDueToDrawAcceptance)]
        public void EligibilityRulePassesOnlyWhenEveryEventAllowsTheWithdrawal(bool valid, params WithdrawalEligibility[] eligibility)
        {
            var withdrawals = new ValidatableObject<List<WithdrawalEventDetail>>
            {
                Value = eligibility.Select(e => new WithdrawalEventDetail { EligibleToWithdraw = e }).ToList()
            };
            withdrawals.Validations.Add(new WithdrawalEligibilityRule());
            Assert.Equal(valid, withdrawals.Validate());
            Assert.Equal(valid ? null : Features.Localization.Resources.WithdrawalEligibilityRuleText, withdrawals.ErrorMessage);
        }

        // Singles shows the singles entries and doubles the doubles ones; a card's Withdraw opens the withdrawals at its
        // deadline, Enter/Modify opens the entries of its match type.
        [Fact]
        public void ActivityTabsShowThatMatchTypesEntriesAndCardsLeadToWithdrawalAndEntries()
        {
            SignIn();
            Phone.Tab("Entries");
            Phone.Tap("ENTRY ACTIVITY");
            var screen = Phone.WaitFor("Northern Championships");
            Assert.Contains("Capital Open", screen);
            Assert.DoesNotContain("Castell B", screen);

            Phone.Tap("WITHDRAW");
            screen = Phone.WaitFor("NORTHERN CHAMPIONSHIPS");
            Assert.IsType<WithdrawalPage>(Phone.Current);
            Assert.Contains($"tap \"{Deadline(105)}\"", screen);
            Phone.Back();

            Phone.Tap("SINGLES");
            Phone.Tap("DOUBLES");
            screen = Phone.WaitFor("Castell B");
            Assert.DoesNotContain("Northern Championships", screen);
            Phone.Tap("ENTER");
            Phone.WaitForPage<EntriesPage>();
            Assert.Contains("tap \"DOUBLES\"", Phone.Settle());
        }
    }
}
