/*
 * Builds the page's fixed list of internal page links, drops the benefits entry for the Other role
 * and binds the list to the collection view. A tapped item clears the highlight and is passed to
 * OnMenuSelectedCommand. Each appearance of the page also sends a page-load audit record.
 */
using TALVENOR.Features.Audit;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Framework.Authorization;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.More
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MorePage : MenuContentPage
    {
        /// <summary>
        /// Holds the items shown in the view; it is replaced wholesale by InitializeMenu rather
        /// than edited in place.
        /// </summary>
        private List<QUATEZOMenuItem> _quatezoMenuCollection;
        public MorePage()
        {
            InitializeComponent();
            // Must be non-null before InitializeMenu runs, because that method calls Any() on it
            // first.
            _quatezoMenuCollection = new List<QUATEZOMenuItem>();
            InitializeMenu();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // The base call runs first, and then the audit send is awaited; being async void, any
            // failure from it is not returned to the caller.
            await PZTelemetryService.SendAuditInfo("More", ActionType.PageLoad);
        }

        private async void QUATEZOMoreCollView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((CollectionView)sender).SelectedItem = null;
            // Clearing SelectedItem first lets a second tap on the same row raise SelectionChanged
            // again; when the selection is empty, FirstOrDefault yields null.
            await OnMenuSelectedCommand(e.CurrentSelection.FirstOrDefault() as QUATEZOMenuItem);
        }

        private void InitializeMenu()
        {
            // Keeps the menu from being rebuilt once it holds items.
            if (_quatezoMenuCollection.Any())
            {
                return;
            }

            var menuItems = new List<QUATEZOMenuItem>
            {
                new QUATEZOMenuItem
                {
                    // Every entry uses the same arrow icon; a missing resource key makes the
                    // ResourceDictionary indexer throw.
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.RulesText.ToUpper(),
                    LinkType = QUATEZOLinkType.Internal,
                    PageNameOrUri = "RulesPageKey"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.RankingsText.ToUpper(),
                    LinkType = QUATEZOLinkType.Internal,
                    PageNameOrUri = "RankingsPageKey"
                },
                new QUATEZOMenuItem
                {   
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.BenefitsText.ToUpper(),
                    LinkType = QUATEZOLinkType.Internal,
                    PageNameOrUri = "BenefitsPageKey"
                },
                new QUATEZOMenuItem
                {   
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.ContactText.ToUpper(),
                    LinkType = QUATEZOLinkType.Internal,
                    PageNameOrUri = "ContactsPageKey"
                },
                new QUATEZOMenuItem
                {   
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.ResourceText.ToUpper(),
                    LinkType = QUATEZOLinkType.Internal,
                    PageNameOrUri = "ResourceMenuPageKey"
                },
                new QUATEZOMenuItem
                {   
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.ProfileTitle.ToUpper(),
                    LinkType = QUATEZOLinkType.Internal,
                    PageNameOrUri = "ProfilePageKey"
                },
                new QUATEZOMenuItem
                {   
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.SettingsText.ToUpper(),
                    LinkType = QUATEZOLinkType.Internal,
                    PageNameOrUri = "SettingsPageKey"
                }
            };

            // remove benefits option for accounts with the Other role
            if (App.UserSession.Role == Roles.Other)
            {
                // Titles were upper-cased above, so this compares case-insensitively against the
                // plain resource text; Single throws if no title matches or if more than one does.
                var item = menuItems.Single(m => string.Compare(m.Title, Localization.Resources.BenefitsText, ignoreCase: true) == 0);
                menuItems.Remove(item);
            }

            _quatezoMenuCollection = menuItems;
            // A plain List gives the view no change notifications, so the menu is fixed once it is
            // assigned here.
            QUATEZOMoreCollView.ItemsSource = _quatezoMenuCollection;
        }
    }
}
