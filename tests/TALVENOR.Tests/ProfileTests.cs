/*
 * Drives the profile screens, My Account, Prize Money, team members and the trip-wire page through
 * the phone host against the seeded server, and checks both the screens and the stored user in
 * State. OpenProfile signs in and opens Profile from the More tab. OpenMyAccount and
 * OpenBankDetails go on from there and wait until a loaded value shows and the page is not busy,
 * because text typed before the load ends is overwritten. A refused save is checked to leave the
 * server's value unchanged, and an accepted one is checked by reopening the form. ProfileRuleTests
 * builds the forms' views through Phone.Run and calls their validation directly, after waiting for
 * the country list the app loads at start.
 */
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
        void OpenProfile(string userName = "player")
        {
            SignIn(userName);
            Phone.Tab("More");
            Phone.Select("PROFILE");
            Phone.WaitForPage<ProfilePage>();
            // SIGN OUT is used as the sign that the profile content has been drawn.
            Phone.WaitFor("SIGN OUT");
        }

        /// <summary>Opens My Account on a tab of its header menu, loaded.</summary>
        void OpenMyAccount(string tab, string loaded)
        {
            Phone.Tap("MY ACCOUNT");
            Phone.WaitForPage<MyAccountPage>();
            // The contacts tab loads on appearing; picking a tab before that load ends would load it twice.
            WaitLoaded("Street 1*");
            // The header menu shows the current tab's name, CONTACTS on opening; tapping it lists
            // the tabs to pick from.
            Phone.Tap("CONTACTS");
            Phone.Select(tab);
            WaitLoaded(loaded);
        }

        /// <summary>Opens the bank details, loaded.</summary>
        void OpenBankDetails(string loaded)
        {
            Phone.Tap("MY PRIZE MONEY");
            Phone.WaitForPage<PrizeMoneyPage>();
            // The prize money header starts on RECEIPTS; picking BANK DETAILS switches the page's
            // section.
            Phone.Tap("RECEIPTS");
            Phone.Select("BANK DETAILS");
            WaitLoaded(loaded);
        }

        [Fact]
        public void ProfileShowsNameAndRankings()
        {
            OpenProfile();
            var screen = Phone.Screen;
            Assert.Contains("ALEX MOREL", screen);
            Assert.Contains("France", screen);
            // The screen text joins elements with newlines, so each label must be followed by its
            // two shown values in this order.
            Assert.Contains("Singles\n42\n1210", screen);
            Assert.Contains("Team doubles\n41\n900", screen);
            Assert.Contains("You have 1 of 8 team members.", screen);
        }

        [Fact]
        public void ACoachsProfileHasNoPlayerPartsAndSignOutReturnsToTheSignInPage()
        {
            OpenProfile("coach");
            var screen = Phone.Screen;
            Assert.Contains("MARIE", screen);
            // A coach signs in through the same profile path but gets no rankings and no prize
            // money entry.
            Assert.DoesNotContain("Singles", screen);
            Assert.DoesNotContain("MY PRIZE MONEY", screen);
            Phone.Tap("SIGN OUT");
            Phone.WaitForPage<LoginPage>();
        }

        [Fact]
        public void ContactSavedReadsBackAndAnEmptyStreetShowsItsMessage()
        {
            OpenProfile();
            OpenMyAccount("CONTACTS", "12 Court Lane");
            Phone.Type("City*", "Paris");
            Phone.Type("Street 1*", "");
            Phone.Tap("SAVE");
            Phone.WaitFor("Please enter the street address.");
            // The refused save left the seed's city, Lyon, on the server even though Paris had
            // been typed.
            Assert.Equal("Lyon", State.User("player")["contact"]["City"].ToString());

            Phone.Type("Street 1*", "1 Rue de Rivoli");
            Phone.Tap("SAVE");
            Phone.WaitFor("Saved successfully.");
            Phone.Back();
            OpenMyAccount("CONTACTS", "1 Rue de Rivoli");
            // The listing shows an entry as entry "label": value, so this checks the city field
            // itself, not just any Paris on screen.
            Assert.Contains("entry \"City*\": Paris", Phone.Screen);
        }

        [Fact]
        public void BioSavedReadsBackAndAnEmptyCityShowsItsMessage()
        {
            OpenProfile();
            OpenMyAccount("BIO", "Marie Laurent");
            Phone.Type("Birthplace (city)*", "");
            Phone.Type("Coach", "Ana Ruiz");
            Phone.Tap("SAVE");
            Phone.WaitFor("Please enter the city.");

            Phone.Type("Birthplace (city)*", "Nice");
            Phone.Tap("SAVE");
            Phone.WaitFor("Saved successfully.");
            // The hand is stored as "R" and shown again as the Right-handed choice when the form
            // is reopened.
            Assert.Equal("R", State.User("player")["bio"]["Play"].ToString());
            Phone.Back();
            OpenMyAccount("BIO", "Ana Ruiz");
            var screen = Phone.Screen;
            Assert.Contains("entry \"Birthplace (city)*\": Nice", screen);
            Assert.Contains("tap \"Right-handed\"", screen);
        }

        [Fact]
        public void PasswordChangeNeedsTheCurrentPasswordAndTheNextSignInUsesTheNewOne()
        {
            OpenProfile();
            OpenMyAccount("PASSWORD", "SAVE");
            Phone.Type("Current password", "Wrong@123");
            Phone.Type("New password", "Newpass123");
            Phone.Type("Confirm new password", "Newpass124");
            Phone.Tap("SAVE");
            // The mismatch is reported before the current password is checked, so the wrong
            // current password only shows up after the confirmation is fixed.
            Phone.WaitFor("The new password and its confirmation do not match.");
            Phone.Type("Confirm new password", "Newpass123");
            Phone.Tap("SAVE");
            Phone.WaitFor("Your current password is incorrect.");
            Assert.Equal(Password, State.User("player")["password"].ToString());

            Phone.Type("Current password", Password);
            Phone.Tap("SAVE");
            // An accepted password change leaves My Account and returns to Home.
            Phone.WaitForPage<Features.Home.HomePage>();
            Phone.Tab("More");
            Phone.Select("PROFILE");
            Phone.Tap("SIGN OUT");
            Phone.WaitForPage<LoginPage>();
            // Signing in again with the new password proves that the server stored it.
            Phone.Type("Username", "player");
            Phone.Type("Password", "Newpass123");
            Phone.Tap("SIGN IN");
            Phone.WaitForPage<Features.Home.HomePage>();
        }

        [Fact]
        public void PickedPhotoIsSavedThroughThePermissionAndMediaPrompts()
        {
            // The bytes 1, 2, 3, 4 encode in Base64 as "AQIDBA==", the value expected in the
            // stored photo.
            var file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4 });
            OpenProfile();
            OpenMyAccount("PHOTO", "Headshot");
            Phone.Tap("SAVE");
            Phone.WaitFor("Please choose a photo first.");

            // A photo picked, then cancelled, is not saved.
            TapShown(@"\[(\d+)\] tap \(Grid\)");
            // The first pick answers two permission prompts before the media source and the file;
            // the second pick at the next TapShown is asked only for the source and the file.
            Phone.Answer("Allow");
            Phone.Answer("Allow");
            Phone.Answer("Photo library");
            Phone.Answer(file);
            Phone.Settle();
            Phone.Tap("CANCEL");
            Phone.Tap("SAVE");
            Phone.WaitFor("Please choose a photo first.");
            // Cancel dropped the picked photo, so the stored photo is still not the test file.
            Assert.NotEqual("AQIDBA==", State.User("player")["photo"]["PhotoBase64"].ToString());

            TapShown(@"\[(\d+)\] tap \(Grid\)");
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
            OpenBankDetails("FR-000-000");
            Phone.Tap("No selection");
            Phone.Select("USD wire transfer");
            Phone.Type("Bank name*", "");
            Phone.Type("Tax ID / social security number*", "FR-123-456");
            Phone.Type("Mobile number*", "+33 6 12 34 56 78");
            Phone.Tap("SAVE");
            Phone.WaitFor("Please enter the bank name.");
            // The refused save left the seed's tax id on the server.
            Assert.Equal("FR-000-000", State.User("player")["bank"]["TaxIdSsn"].ToString());

            Phone.Type("Bank name*", "Second Example Bank");
            Phone.Tap("SAVE");
            Phone.WaitFor("Saved successfully.");
            Phone.Back();
            OpenBankDetails("Second Example Bank");
            var screen = Phone.Screen;
            Assert.Contains("FR-123-456", screen);
            Assert.Contains("tap \"USD wire transfer\"", screen);

            // Cancel puts back what was loaded, the home number included.
            Phone.Type("Home number", "0");
            Phone.Tap("CANCEL");
            Assert.Contains("+33 4 00 00 00 01", Phone.Settle());
        }

        [Fact]
        public void ReceiptsAndTaxesOfAYearAreListed()
        {
            OpenProfile();
            Phone.Tap("MY PRIZE MONEY");
            Phone.WaitForPage<PrizeMoneyPage>();
            Phone.Tap("SELECT AN EVENT");
            // The event list holds events of more than one year, here 2025 and 2026.
            Assert.Contains("Harbour Open - 2025", Phone.WaitFor("Lakeside Challenger - 2026"));
            Phone.Select("Lakeside Challenger - 2026");
            var receipt = Phone.WaitFor("Total amount due to player");
            Assert.Contains("Total tax\n€4,220.00", receipt);
            Assert.Contains("Total amount due to player\n€16,670.00", receipt);

            Phone.Tap("RECEIPTS");
            Phone.Select("TAXES");
            Phone.WaitFor("Tax forms are handled on the player website.");
        }

        /// <summary>Taps the element whose number the pattern's group finds in the listing (for elements without text).</summary>
        void TapShown(string pattern) => Phone.Tap("#" + System.Text.RegularExpressions.Regex.Match(Phone.Show(), pattern).Groups[1].Value);

        /// <summary>Taps the Edit button of the team member shown under a name.</summary>
        void EditMember(string name)
        {
            // Matches the name line, any one line after it, then the EDIT button, and taps that
            // button by its number.
            TapShown(name + @"\n.*\n\[(\d+)\] button ""EDIT""");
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
            // Ticking one permission before saving is stored as a one-item PermissionIds array.
            Phone.Tap("Manage my entries");
            Phone.Tap("SAVE");
            // OK dismisses the alert shown after the save.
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
            // Polls the server state because the edit may be stored after the profile page is
            // already shown again.
            Phone.WaitUntil(() => Member()["PermissionIds"].AsArray().Count == 2, "the edited permissions");

            EditMember("SAM HILL");
            Phone.Tap("Remove");
            // Yes answers the removal prompt, and OK closes the alert that follows.
            Phone.Answer("Yes");
            Phone.Tap("OK");
            Phone.WaitFor("You have 1 of 8 team members.");
            Assert.Null(Member());
        }

        [Fact]
        public void TeamOfEightIsFullAndAddIsDisabled()
        {
            // Adds members 2 to 8 to the seed's one member before sign-in, so the profile loads a
            // team of eight.
            var team = State.User("player")["team"].AsArray();
            for (var i = 2; i <= 8; i++)
                team.Add(new JsonObject { ["RequestId"] = $"T00{i}", ["FullName"] = $"Member {i}", ["Email"] = $"m{i}@team.example", ["Role"] = "Other", ["RoleId"] = "5", ["PermissionIds"] = new JsonArray() });
            OpenProfile();
            Assert.Contains("Your team is full (8 members).", Phone.Screen);
            // Phone.Tap throws InvalidOperationException on the full team's ADD TEAM MEMBER
            // button, which the test takes as the button being disabled.
            Assert.Throws<InvalidOperationException>(() => Phone.Tap("ADD TEAM MEMBER"));
        }

        [Fact]
        public void BankMissingUserFillsTheBankDetailsOnTheTripWirePageAndGetsOn()
        {
            Start();
            Phone.Type("Username", "bank.missing");
            Phone.Type("Password", Password);
            Phone.Tap("SIGN IN");
            // This seed user is stopped after sign-in and offered COMPLETE BANK DETAILS before
            // reaching Home.
            Phone.Tap("COMPLETE BANK DETAILS");
            Phone.WaitForPage<Features.TripWire.TripWirePage>();
            Phone.WaitFor("bank.missing@players.example");
            Phone.Tap("SAVE");
            // An empty save is refused first on the missing country.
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
            // Saving the bank details clears the user's trip wires, so the next sign-in goes
            // straight on.
            Assert.Empty(State.User("bank.missing")["tripwires"].AsArray());
        }
    }
}

namespace TALVENOR.Tests
{
    using TALVENOR.Features.Common;
    using TALVENOR.Features.ProfileMyAccount.Templates;
    using TALVENOR.Features.ProfilePrizeMoney.Models;
    using TALVENOR.Features.ProfilePrizeMoney.Templates;
    using TALVENOR.Models;

    /// <summary>The validation rules the profile forms rest on, run on the forms' own views (they need the app's resources).</summary>
    public class ProfileRuleTests : AppTest
    {
        /// <summary>
        /// Every rule test needs the app started and App.Countries loaded, because the forms' views
        /// use the app's resources and the country list.
        /// </summary>
        public ProfileRuleTests()
        {
            Start();
            Phone.WaitUntil(() => App.Countries != null, "the country list");
        }

        [Fact]
        public void PasswordNeedsTheCurrentOneAndANewOneOf8To20LettersAndDigitsStartingWithOneOfThem()
        {
            // Valid: 8 characters ("Passw0rd") and 20 characters. Invalid: the same 20 plus one
            // more character (21), 7 characters ("Pass1ab"), a leading symbol, no digit, no
            // letter, or an empty current password.
            bool Valid(string current, string next) => Phone.Run(() => new PasswordInfoFrame { CurrentPassword = current, NewPassword = next }.IsValidate());
            Assert.True(Valid("old", "Passw0rd"));
            Assert.True(Valid("old", "Abcdefgh1!@#$%^&*()_"));
            Assert.False(Valid("", "Passw0rd"));
            Assert.False(Valid("old", "!Passw0rd"));
            Assert.False(Valid("old", "Password"));
            Assert.False(Valid("old", "12345678"));
            Assert.False(Valid("old", "Pass1ab"));
            Assert.False(Valid("old", "Abcdefgh1!@#$%^&*()_x"));
        }

        [Fact]
        public void EmailsMustBeWellFormedAndOnlyThePrimaryIsRequired()
        {
            // A null agent email passes, while a non-empty address without an @ fails in any of
            // the three fields.
            bool Valid(string primary, string secondary, string agent) =>
                Phone.Run(() => new EmailInfoFrame { PrimaryEmail = primary, SecondaryEmail = secondary, AgentEmail = agent }.IsValidate());
            Assert.True(Valid("a@players.example", "", null));
            Assert.False(Valid("", "", ""));
            Assert.False(Valid("a.players.example", "", ""));
            Assert.False(Valid("a@players.example", "b", ""));
            Assert.False(Valid("a@players.example", "", "agent"));
        }

        [Fact]
        public void BioNeedsACountryAHandAndWholePositiveHeightAndWeight()
        {
            // The first item of the generated country source stands for any real country; a Title
            // of "Select" with Id -1 is the unpicked state.
            var countries = Phone.Run(QUATEZOMenuGenerator.GetCountrySource);
            bool Valid(string height, QUATEZOCheckMenuItem country = null, string hand = "Right-handed") => Phone.Run(() => new BioInfoFrame
            {
                BirthplaceCity = "Lyon", Residence = "Lyon", BirthplaceCountry = country ?? countries[0],
                PlayHand = new QUATEZOCheckMenuItem { Title = hand }, HeightUnits = new QUATEZOCheckMenuItem { Title = "cm" },
                WeightUnits = new QUATEZOCheckMenuItem { Title = "kg" }, PlayerHeight = height, PlayerWeight = "80"
            }.IsValidate());
            Assert.True(Valid("185"));
            Assert.False(Valid("0"));
            Assert.False(Valid("-5"));
            Assert.False(Valid("1.8"));
            Assert.False(Valid(""));
            Assert.False(Valid("185", hand: "Select"));
            Assert.False(Valid("185", new QUATEZOCheckMenuItem { Title = "Select", Id = -1 }));
        }

        [Fact]
        public void BankDetailsNeedATaxIdForUsNationalsAddressesWithACountryAndFullBankCards()
        {
            // An empty tax id fails only when the nationality is United States; for France it
            // passes.
            bool TaxIdValid(string nationality) => Phone.Run(() =>
            {
                var form = new PrizeMoneyBankDetailsTemplate();
                form.CountrySelectedItem.Value = new QUATEZOCheckMenuItem { Title = nationality };
                form.TaxIdSSn.Value = "";
                return form.TaxIdSSn.Validate();
            });
            Assert.False(TaxIdValid("United States"));
            Assert.True(TaxIdValid("France"));

            var address = new AddressInfo();
            address.Street1.Value = "1 Main St";
            address.City.Value = "Austin";
            address.Country.Value = Phone.Run(QUATEZOMenuGenerator.GetCountrySource)[0];
            Assert.True(address.IsValidate());
            address.Country.Value = new QUATEZOCheckMenuItem { Title = "Select", Id = -1 };
            Assert.False(address.IsValidate());

            var bank = new BankInfo();
            // Every bank field except SWIFT / BIC is filled, so the failure and its message point
            // to that one field.
            foreach (var field in new[] { bank.Name, bank.CityAndCountry, bank.AccountNumber, bank.NameOnAccount })
                field.Value = "x";
            Assert.False(bank.IsValidate());
            Assert.Equal("Please enter the SWIFT / BIC code.", bank.SwiftCode.ErrorMessage);
            bank.SwiftCode.Value = "FEXAUS33";
            Assert.True(bank.IsValidate());
        }
    }
}
