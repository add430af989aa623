/*
 * Drives the signed-in More tab through the Phone driver and checks what each menu item opens and
 * what each page shows. The constructor sends Console.Out into a StringWriter, and Dispose puts
 * the saved writer back before the base cleanup. Requests to open a browser or an e-mail are
 * printed during the test, so WaitPrinted can find them in the captured text. Tests begin with
 * More, which signs in as the given user and waits on the More page. Expected web addresses are
 * built by Site from the configured web-site address.
 */
using TALVENOR.Features.ArticleResource;
using TALVENOR.Features.Benefits;
using TALVENOR.Features.Contacts;
using TALVENOR.Features.Forms;
using TALVENOR.Features.More;
using TALVENOR.Features.Profile;
using TALVENOR.Features.Settings;
using Xunit;

namespace TALVENOR.Tests
{
    /// <summary>The More tab: its menu, rules, rankings, forms, benefits, resources, contacts and settings.
    /// What the device is asked to open (browser, e-mail) is read from what the Essentials stand-in prints.</summary>
    public class MoreTests : AppTest
    {
        /// <summary>
        /// Collects everything written to the console during one test. WaitPrinted searches the
        /// whole buffer, so a line printed by an earlier step of the same test still matches.
        /// </summary>
        readonly StringWriter printed = new();
        /// <summary>
        /// The console writer in place when this instance is built, kept so Dispose can restore it.
        /// </summary>
        readonly TextWriter console = Console.Out;

        public MoreTests() => Console.SetOut(printed);

        public override void Dispose()
        {
            // Console.Out is process-wide, so the redirection has to be undone here or it would
            // outlive this test.
            Console.SetOut(console);
            base.Dispose();
        }

        /// <summary>
        /// Polls until the captured output contains the line, passing the same line to WaitUntil as
        /// the description of what is awaited.
        /// </summary>
        void WaitPrinted(string line) => Phone.WaitUntil(() => printed.ToString().Contains(line), line);

        void More(string userName = "player")
        {
            SignIn(userName);
            Phone.Tab("More");
            Phone.WaitForPage<MorePage>();
        }

        /// <summary>
        /// The path starts with a slash, e.g. "/forms/medical", and is appended to the configured
        /// address, so the expectation follows the current settings rather than a fixed host.
        /// </summary>
        static string Site(string path) => App.CurrentSettings.TALVENORWebSiteUrl + path;

        [Fact]
        public void EachMoreItemOpensItsPage()
        {
            More();
            // Each item is tried from the same starting point: select it, wait for a page of type
            // T, go back, and wait on the More page again.
            void Opens<T>(string item) where T : Xamarin.Forms.Page
            {
                Phone.Select(item);
                Phone.WaitForPage<T>();
                Phone.Back();
                Phone.WaitForPage<MorePage>();
            }
            Opens<RulesPage>("RULES");
            Opens<RankingsPage>("RANKINGS");
            Opens<BenefitsPage>("BENEFITS");
            Opens<ContactsPage>("CONTACTS");
            Opens<ResourceMenuPage>("RESOURCES");
            Opens<ProfilePage>("PROFILE");
            Opens<SettingsPage>("SETTINGS");
        }

        [Fact]
        public void TheOtherRoleHasNoBenefitsAndOnlyTwoContactsTabs()
        {
            // The "other" role must see no BENEFITS entry, and its contacts tab menu must leave
            // out three of the tabs the player sees.
            More("other");
            Assert.DoesNotContain("BENEFITS", Phone.Screen);
            Phone.Select("CONTACTS");
            Phone.WaitFor("SOFIA REYES");
            // Tapping the heading of the shown tab opens the tab menu, and the screen text
            // returned once FAQ appears is the text searched below.
            Phone.Tap("PLAYER AND MEMBER SERVICES");
            var tabs = Phone.WaitFor("FAQ");
            Assert.DoesNotContain("MEDICAL SERVICES", tabs);
            Assert.DoesNotContain("COUNCIL AND BOARD", tabs);
            Assert.DoesNotContain("DIRECTORIES", tabs);
        }

        [Fact]
        public void BenefitsListOpensABenefitsDetail()
        {
            More();
            Phone.Select("BENEFITS");
            Phone.Select("ALL BENEFITS");
            Phone.WaitForPage<AllBenefitsPage>();
            Phone.Select("Insurance");
            Phone.WaitForPage<BenefitDetailsPage>();
            Phone.WaitFor("Medical and travel insurance for members.");
            Phone.Tap("EMAIL");
            WaitPrinted("[email] to: insurance@players-help.example");
        }

        [Fact]
        public void ResourcesShowOnlyThoseOfTheUsersRole()
        {
            More("coach");
            Phone.Select("RESOURCES");
            var list = Phone.WaitFor("Coaching accreditation");
            Assert.Contains("Rulebook", list);
            Assert.DoesNotContain("Pension plan guide", list);
            Phone.Select("Coaching accreditation");
            Phone.WaitForPage<ResourceDetailPage>();
            Phone.WaitFor("Accreditation for coaches.");
        }

        [Fact]
        public void EachContactsTabShowsItsData()
        {
            More();
            Phone.Select("CONTACTS");
            Phone.WaitFor("Player relations manager");
            // Switches tabs: tap the heading of the current tab to open the menu, pick the target,
            // then wait for text that only the loaded target shows.
            void Tab(string from, string to, string shows)
            {
                Phone.Tap(from);
                Phone.Select(to);
                WaitLoaded(shows);
            }
            Tab("PLAYER AND MEMBER SERVICES", "MEDICAL SERVICES", "The medical team is on site at every event.");
            Assert.Contains("DR. ANA SILVA", Phone.Screen);
            Tab("MEDICAL SERVICES", "COUNCIL AND BOARD", "LUCA FERRI");
            Assert.Contains("Council minutes, spring", Phone.Screen);
            // The council tab's EMAIL must print an e-mail request to the council contact.
            Phone.Tap("EMAIL");
            WaitPrinted("[email] to: nora.vidal@players-help.example");
            Tab("COUNCIL AND BOARD", "DIRECTORIES", "FULL DIRECTORY");
            // The directory's VIEW must print a browser request to the alumni path under the
            // configured site.
            Phone.Tap("VIEW");
            WaitPrinted("[browser] " + Site("/directories/alumni"));
            Tab("DIRECTORIES", "FAQ", "HOW DO I WITHDRAW?");
        }

        [Fact]
        public void AContactsSectionWhoseCallFailsShowsTheErrorMessage()
        {
            // Removes the medicalServices entry from the seeded contacts data, under the state
            // lock and before sign-in, so only the medical services tab should fail to load while
            // the first tab still shows its data.
            lock (State.Lock) State.Seed["contacts"].AsObject().Remove("medicalServices");
            More();
            Phone.Select("CONTACTS");
            Phone.WaitFor("Player relations manager");
            Phone.Tap("PLAYER AND MEMBER SERVICES");
            Phone.Select("MEDICAL SERVICES");
            // The failure is expected to show the localized ErrorMessage resource text.
            Phone.WaitFor(Features.Localization.Resources.ErrorMessage);
        }

        [Fact]
        public void FormsListOpensAFormsLink()
        {
            More();
            Phone.Select("RULES");
            Phone.Select("FORMS");
            Phone.WaitForPage<FormsPage>();
            // Selecting a form prints a browser request to its path under the configured site
            // rather than opening a page.
            Phone.Select("Medical exemption");
            WaitPrinted("[browser] " + Site("/forms/medical"));
        }

        [Fact]
        public void SettingsShowsTheAppVersion()
        {
            More();
            Phone.Select("SETTINGS");
            // The expected text uses VersionTracking.CurrentVersion, so it holds whatever version
            // the test run reports.
            Phone.WaitFor("Version " + Xamarin.Essentials.VersionTracking.CurrentVersion);
        }

        [Fact]
        public void RulesAndRankingsLinksOpenTheirAddresses()
        {
            More();
            Phone.Select("RULES");
            Phone.Select("RULEBOOK");
            // Unlike the form and directory links, the rulebook and rankings links are checked
            // against fixed addresses rather than Site.
            WaitPrinted("[browser] https://www.rulebook-site.example/en/corporate/rulebook");
            Phone.Back();
            Phone.WaitForPage<MorePage>();
            Phone.Select("RANKINGS");
            Phone.Select("DOUBLES");
            WaitPrinted("[browser] https://www.tour-site.example/en/rankings/doubles");
        }
    }
}
