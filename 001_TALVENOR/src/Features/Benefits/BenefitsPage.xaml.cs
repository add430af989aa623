/*
 * Builds a fixed menu of benefit links once, when the page is constructed, and binds it to the
 * collection view. Tapping a row clears the selection and passes the tapped item to
 * OnMenuSelectedCommand, which does the navigation. Each time the page appears, it sends an audit
 * entry. The Shell back button is routed through OnBackPress.
 */
using TALVENOR.Features.Audit;
using TALVENOR.Features.Localization;
using TALVENOR.Framework.Authorization;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Benefits
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BenefitsPage
    {
        /// <summary>
        /// Holds the list bound to the collection view. The constructor sets it to an empty list,
        /// so the first call to InitializeMenu gets past its early-return guard.
        /// </summary>
        List<QUATEZOMenuItem> _quatezoMenuCollection;

        public BenefitsPage()
        {
            InitializeComponent();

            // Replaces the Shell back arrow icon and sends back presses to OnBackPress. The cast
            // throws unless the BackArrowIconDark resource is a FontImageSource.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())
            });

            // This must come before InitializeMenu, because the guard there calls Any() on this
            // list and would throw on null.
            _quatezoMenuCollection = new List<QUATEZOMenuItem>();
            InitializeMenu();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, not only the first, so returning to the page logs another
            // page-load entry.
            await PZTelemetryService.SendAuditInfo("Benefits", ActionType.PageLoad, LogType.Message, 0);
        }

        private async void BenefitsCollView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Deselect Item
            BenefitsCollView.SelectedItem = null;

            // Clearing the selection lets the same row be tapped again. It also raises this
            // handler a second time with an empty selection, so FirstOrDefault yields null and
            // null is passed on. Null is also passed if the item is not a QUATEZOMenuItem.
            await OnMenuSelectedCommand(e.CurrentSelection.FirstOrDefault() as QUATEZOMenuItem);
        }

        private void InitializeMenu()
        {
            // Returns without changes if the list is already filled, so repeated calls never
            // duplicate entries.
            if (_quatezoMenuCollection.Any())
                return;

            // The first entry is internal and navigates by page key. The other five are external:
            // each appends a path to the site URL, so a base of S gives S + "/benefits/pension".
            // All six titles are upper-cased.
            var items = new List<QUATEZOMenuItem>
            {
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.AllBenefitsText.ToUpper(),
                    LinkType = QUATEZOLinkType.Internal,
                    PageNameOrUri = "AllBenefitsPageKey"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.PlayerDevelopmentText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = App.CurrentSettings.TALVENORWebSiteUrl + "/benefits/player-development"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.PensionText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = App.CurrentSettings.TALVENORWebSiteUrl + "/benefits/pension"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.InsuranceText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = App.CurrentSettings.TALVENORWebSiteUrl + "/benefits/insurance"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.SocialMediaAbuseSecurityText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = App.CurrentSettings.TALVENORWebSiteUrl + "/benefits/social-media-abuse-security"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.MembershipText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = App.CurrentSettings.TALVENORWebSiteUrl + "/benefits/membership"
                }
            };

            // Only these four roles get a seventh, agent-benefits entry. Its title is used as
            // stored, not upper-cased.
            if (App.UserSession.Role == Roles.QUATEZOAgent ||
                App.UserSession.Role == Roles.AlumniQUATEZOAgent ||
                App.UserSession.Role == Roles.AlumniQUATEZOCoachQUATEZOAgent ||
                App.UserSession.Role == Roles.QUATEZOCoachQUATEZOAgent)
            {
                items.Add(new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.AgentBenefitsLink,
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = App.CurrentSettings.TALVENORWebSiteUrl + "/benefits/agent-benefits"
                });
            }

            _quatezoMenuCollection = items;

            // The view is bound to a plain List, which sends no change notifications, so later
            // edits to the list will not show in the view.
            BenefitsCollView.ItemsSource = _quatezoMenuCollection;
        }
    }
}
