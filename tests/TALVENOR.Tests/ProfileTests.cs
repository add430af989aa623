using System.Text.Json.Nodes;
using TALVENOR.Features.AddEditTeamMember;
using TALVENOR.Features.Login;
using TALVENOR.Features.Profile;
using TALVENOR.Features.ProfileMyAccount;
using TALVENOR.Features.ProfilePrizeMoney;
using Xunit;

namespace TALVENOR.Tests
{
    /// <summary>Profile (from the More tab), My Account, Prize Money, team members and the bank-details trip wire.</summary>
    public class ProfileTests : AppTest
    {
        void OpenProfile(string user = "player")
        {
            SignIn(user);
            Phone.Tab("More");
            Phone.Select("PROFILE");
            Phone.WaitForPage<ProfilePage>();
            Phone.WaitFor("SIGN OUT");
        }

        /// <summary>Opens My Account on a tab of its header menu.</summary>
        void OpenMyAccount(string tab)
        {
            Phone.Tap("MY ACCOUNT");
            Phone.WaitForPage<MyAccountPage>();
            Phone.Tap("CONTACTS");
            Phone.Select(tab);
            Phone.WaitFor("SAVE");
        }

        void OpenBankDetails()
        {
            Phone.Tap("MY PRIZE MONEY");
            Phone.WaitForPage<PrizeMoneyPage>();
            Phone.Tap("RECEIPTS");
            Phone.Select("BANK DETAILS");
            Phone.WaitFor("Tax ID");
        }

        [Fact]
        public void ProfileShowsNameAndRankings()
        {
            OpenProfile();
            var screen = Phone.Screen;
            Assert.Contains("ALEX MOREL", screen);
            Assert.Contains("France", screen);
            Assert.Contains("Singles\n42\n1210", screen);
            Assert.Contains("Team doubles\n41\n900", screen);
            Assert.Contains("You have 1 of 8 team members.", screen);
        }

        [Fact]
        public void SignOutReturnsToTheSignInPage()
        {
            OpenProfile();
            Phone.Tap("SIGN OUT");
            Phone.WaitForPage<LoginPage>();
            Assert.Null(new CredentialStore().Get());
        }

        [Fact]
        public void ContactSavedReadsBackAndAnEmptyStreetShowsItsMessage()
        {
            OpenProfile();
            OpenMyAccount("CONTACTS");
            Phone.Type("City*", "Paris");
            Phone.Type("Street 1*", "");
            Phone.Tap("SAVE");
            Phone.WaitFor("Please enter the street address.");
            Assert.Equal("Lyon", State.User("player")["contact"]["City"].ToString());

            Phone.Type("Street 1*", "1 Rue de Rivoli");
            Phone.Tap("SAVE");
            Phone.WaitFor("Saved successfully.");
            Phone.Back();
            OpenMyAccount("CONTACTS");
            Assert.Contains("entry \"City*\": Paris", Phone.WaitFor("1 Rue de Rivoli"));
        }

        [Fact]
        public void BioSavedReadsBackAndAnEmptyCityShowsItsMessage()
        {
            OpenProfile();
            OpenMyAccount("BIO");
            Phone.Type("Birthplace (city)*", "");
            Phone.Type("Coach", "Ana Ruiz");
            Phone.Tap("SAVE");
            Phone.WaitFor("Please enter the city.");

            Phone.Type("Birthplace (city)*", "Nice");
            Phone.Tap("SAVE");
            Phone.WaitFor("Saved successfully.");
            Assert.Equal("R", State.User("player")["bio"]["Play"].ToString());
            Phone.Back();
            OpenMyAccount("BIO");
            var screen = Phone.WaitFor("Ana Ruiz");
            Assert.Contains("entry \"Birthplace (city)*\": Nice", screen);
            Assert.Contains("tap \"Right-handed\"", screen);
        }

        [Fact]
        public void PasswordChangeNeedsTheCurrentPasswordAndTheNextSignInUsesTheNewOne()
        {
            OpenProfile();
            OpenMyAccount("PASSWORD");
            Phone.Type("Current password", "Wrong@123");
            Phone.Type("New password", "Newpass123");
            Phone.Type("Confirm new password", "Newpass123");
            Phone.Tap("SAVE");
            Phone.WaitFor("Your current password is incorrect.");

            Phone.Type("Current password", Password);
            Phone.Tap("SAVE");
            Phone.WaitForPage<Features.Home.HomePage>();
            Phone.Tab("More");
            Phone.Select("PROFILE");
            Phone.Tap("SIGN OUT");
            Phone.WaitForPage<LoginPage>();
            Phone.Type("Username", "player");
            Phone.Type("Password", "Newpass123");
            Phone.Tap("SIGN IN");
            Phone.WaitForPage<Features.Home.HomePage>();
        }

        [Fact]
        public void PickedPhotoIsSavedThroughThePermissionAndMediaPrompts()
        {
            var file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4 });
            OpenProfile();
            OpenMyAccount("PHOTO");
            Phone.Tap("SAVE");
            Phone.WaitFor("Please choose a photo first.");

            Phone.Tap("(Grid)");
            Phone.Answer("Allow");
            Phone.Answer("Allow");
            Phone.Answer("Photo library");
            Phone.Answer(file);
            Phone.Tap("SAVE");
            Phone.WaitFor("Saved successfully.");
            Assert.Equal("AQIDBA==", State.User("player")["photo"]["PhotoBase64"].ToString());
            File.Delete(file);
        }

        [Fact]
        public void BankDetailsSavedReadBackAndAnEmptyBankNameShowsItsMessage()
        {
            OpenProfile();
            OpenBankDetails();
            Phone.Tap("No selection");
            Phone.Select("USD wire transfer");
            Phone.Type("Bank name*", "");
            Phone.Type("Tax ID / social security number*", "FR-123-456");
            Phone.Type("Mobile number*", "+33 6 12 34 56 78");
            Phone.Tap("SAVE");
            Phone.WaitFor("Please enter the bank name.");
            Assert.Equal("FR-000-000", State.User("player")["bank"]["TaxIdSsn"].ToString());

            Phone.Type("Bank name*", "Second Example Bank");
            Phone.Tap("SAVE");
            Phone.WaitFor("Saved successfully.");
            Phone.Back();
            OpenBankDetails();
            var screen = Phone.WaitFor("Second Example Bank");
            Assert.Contains("FR-123-456", screen);
            Assert.Contains("tap \"USD wire transfer\"", screen);
        }

        [Fact]
        public void ReceiptsAndTaxesOfAYearAreListed()
        {
            OpenProfile();
            Phone.Tap("MY PRIZE MONEY");
            Phone.WaitForPage<PrizeMoneyPage>();
            Phone.Tap("SELECT AN EVENT");
            Assert.Contains("Harbour Open - 2025", Phone.WaitFor("Lakeside Challenger - 2026"));
            Phone.Select("Lakeside Challenger - 2026");
            var receipt = Phone.WaitFor("Total amount due to player");
            Assert.Contains("Total tax\n€4,220.00", receipt);
            Assert.Contains("Total amount due to player\n€16,670.00", receipt);

            Phone.Tap("RECEIPTS");
            Phone.Select("TAXES");
            Phone.Tap("Visit player website");
        }

        /// <summary>Taps the Edit button of the team member shown under a name.</summary>
        void EditMember(string name)
        {
            var number = System.Text.RegularExpressions.Regex.Match(Phone.Show(), name + @"\n.*\n\[(\d+)\] button ""EDIT""").Groups[1].Value;
            Phone.Tap("#" + number);
            Phone.WaitForPage<AddEditTeamPage>();
            Phone.WaitFor("SAVE");
        }

        [Fact]
        public void TeamMemberIsAddedEditedAndRemoved()
        {
            OpenProfile();
            Phone.Tap("ADD TEAM MEMBER");
            Phone.WaitForPage<AddEditTeamPage>();
            Phone.Type("Full name", "Sam Hill");
            Phone.Type("Email", "sam.hill@team.example");
            Phone.Tap("Manage my entries");
            Phone.Tap("SAVE");
            Phone.Tap("OK");
            Phone.WaitFor("SAM HILL");
            Assert.Contains("You have 2 of 8 team members.", Phone.Screen);
            JsonNode Member() => State.User("player")["team"].AsArray().FirstOrDefault(m => m["Email"].ToString() == "sam.hill@team.example");
            Assert.Equal("[\"1\"]", Member()["PermissionIds"].ToJsonString());

            EditMember("SAM HILL");
            Phone.Tap("Manage my bank details");
            Phone.Tap("SAVE");
            Phone.Tap("OK");
            Phone.WaitForPage<ProfilePage>();
            Phone.WaitUntil(() => Member()["PermissionIds"].AsArray().Count == 2, "the edited permissions");

            EditMember("SAM HILL");
            Phone.Tap("Remove");
            Phone.Answer("Yes");
            Phone.Tap("OK");
            Phone.WaitFor("You have 1 of 8 team members.");
            Assert.Null(Member());
        }

        [Fact]
        public void BankMissingUserFillsTheBankDetailsOnTheTripWirePageAndGetsOn()
        {
            System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener("/tmp/dbg/trace2.txt")); System.Diagnostics.Trace.AutoFlush = true;
            Start();
            Phone.Type("Username", "bank.missing");
            Phone.Type("Password", Password);
            Phone.Tap("SIGN IN");
            Phone.Tap("COMPLETE BANK DETAILS");
            Phone.WaitForPage<Features.TripWire.TripWirePage>();
            Phone.Tap("SAVE");
            Phone.WaitFor("Please select a country.");

            Phone.Tap("Select");
            Phone.Select("France");
            Phone.Type("Tax ID / social security number*", "FR-1");
            Phone.Type("Mobile number*", "+33 6 00 00 00 00");
            Phone.Toggle("PRIZE MONEY MAILING ADDRESS");
            Phone.Toggle("TAX RESIDENCE ADDRESS");
            Phone.Tap("SAVE");
            Phone.WaitForPage<Features.Home.HomePage>();
            Assert.Equal("France", State.User("bank.missing")["bank"]["TaxNationality"].ToString());
            Assert.Empty(State.User("bank.missing")["tripwires"].AsArray());
        }
    }
}
