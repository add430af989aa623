/*
 * Base class for pages that act on menu selections. A menu item either names an app page, which is
 * created and pushed, or carries an external address, which is opened. GetPage maps a
 * NavigationService key to a newly constructed page. OnMenuSelectedCommand decides whether to push
 * that page by comparing its type with the page on top of the main page's navigation stack.
 * Pushing and external launching use NavigateToAsync and LaunchExternalSite, which are inherited
 * from ContentBasePage.
 */
using TALVENOR.Features.ArticleResource;
using TALVENOR.Features.Config;
using TALVENOR.Features.Entries;
using TALVENOR.Features.Home;
using TALVENOR.Features.More;
using TALVENOR.Features.Profile;
using TALVENOR.Features.Settings;
using TALVENOR.Framework.Navigation;
using TALVENOR.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TALVENOR.Framework
{
    public abstract class MenuContentPage : ContentBasePage
    {
        public MenuContentPage()
        {
        }

        /// <summary>
        /// Builds a new instance on every call, even for a page already shown. Keys not listed
        /// here, such as HomePageKey or LoginPageKey, and a null key all fall to the default and
        /// yield a SettingsPage.
        /// </summary>
        private Page GetPage(string PageNameOrUri)
        {
            Page menuPage;
            switch (PageNameOrUri)
            {
                case NavigationService.ProfilePageKey:
                    menuPage = new ProfilePage();
                    break;
                case NavigationService.MorePageKey:
                    menuPage = new MorePage();
                    break;
                case NavigationService.RulesPageKey:
                    menuPage = new RulesPage();
                    break;
                case NavigationService.RankingsPageKey:
                    menuPage = new RankingsPage();
                    break;
                case NavigationService.NewsPageKey:
                    menuPage = new Features.News.NewsPage();
                    break;
                case NavigationService.ContactsPageKey:
                    menuPage = new Features.Contacts.ContactsPage();
                    break;
                case NavigationService.BenefitsPageKey:
                    menuPage = new Features.Benefits.BenefitsPage();
                    break;
                case NavigationService.BenefitDetailsPageKey:
                    menuPage = new Features.Benefits.BenefitDetailsPage();
                    break;
                case NavigationService.AllBenefitsPageKey:
                    menuPage = new Features.Benefits.AllBenefitsPage();
                    break;
                case NavigationService.FormsPageKey:
                    menuPage = new Features.Forms.FormsPage();
                    break;
                case NavigationService.EntriesPageKey:
                    // The menu always opens this page with these fixed arguments; nothing from the
                    // menu item is passed to it.
                    menuPage = new Features.Entries.EntriesPage("", 0);
                    break;
                case NavigationService.AcceptancePageKey:
                    menuPage = new Features.Acceptance.AcceptancePage();
                    break;
                case NavigationService.PreliminaryListPageKey:
                    menuPage = new Features.Preliminary.PreliminaryListPage();
                    break;
                case NavigationService.EntryActivitiesPageKey:
                    menuPage = new Features.Activity.EntryActivitiesPage();
                    break;
                case NavigationService.WithdrawalPageKey:
                    menuPage = new Features.Withdrawals.WithdrawalPage();
                    break;
                case NavigationService.FindPartnerPageKey:
                    menuPage = new Features.Partner.FindPartnerPage();
                    break;
                case NavigationService.ProtectedRankingPageKey:
                    menuPage = new Features.Ranking.ProtectedRankingPage();
                    break;
                case NavigationService.ResourceMenuPageKey:
                    menuPage = new Features.ArticleResource.ResourceMenuPage();
                    break;
                default:
                    menuPage = new SettingsPage();
                    break;

            }
            return menuPage;
        }

        /// <summary>
        /// Null items are ignored. Internal items push the page named by their key; External items
        /// open their address.
        /// </summary>
        protected async Task OnMenuSelectedCommand(QUATEZOMenuItem menuItem)
        {
            if (menuItem == null)
                return;
            switch (menuItem.LinkType)
            {

                case Models.Enums.QUATEZOLinkType.Internal:
                    // The page is constructed before the duplicate check, so an instance is built
                    // even when it is then discarded.
                    var nextPage = GetPage(menuItem.PageNameOrUri);
                    // Avoid stacking the same page again on back button click.
                    var lastPage = Application.Current.MainPage.Navigation?.NavigationStack?.LastOrDefault();
                    // If the main page has no navigation or its stack is empty, type is null, the
                    // comparison below differs, and the page is pushed.
                    var type = lastPage?.GetType();
                    // Only the top page is compared, by exact runtime type. Choosing Rules while a
                    // RulesPage is on top does nothing, but choosing it with another page on top
                    // pushes a second RulesPage.
                    if (type != nextPage.GetType())
                    await NavigateToAsync(nextPage);
                    break;
                case Models.Enums.QUATEZOLinkType.External:
                    // A null or empty address is ignored, and any other link type matches neither
                    // case and does nothing.
                    if (!string.IsNullOrEmpty(menuItem.PageNameOrUri))
                        await LaunchExternalSite(menuItem.PageNameOrUri);
                    break;

            }
        }

    }

}
