/*
 * Builds the entries menu for the signed-in user and sends taps on its rows to navigation. The
 * constructor sets the header text, subscribes to selection changes and then fills the collection
 * view once, picking the items from the role in the current user session. Each selection clears
 * itself before the chosen item goes to the inherited menu command. Each time the page appears it
 * sends a page-load audit event.
 */
using TALVENOR.Features.Audit;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Framework.Authorization;
using TALVENOR.Models;
using TALVENOR.Utils;
using Autofac;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;
using Line = Xamarin.Forms.Shapes.Line;
using MenuContentPage = TALVENOR.Framework.MenuContentPage;

namespace TALVENOR.Features.Entries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntriesMenuPage : MenuContentPage
    {
        #region Constructors
        /// <summary>
        /// The item set is chosen only here, at construction, so a change of role shows up only in
        /// a new instance of this page.
        /// </summary>
        public EntriesMenuPage()
        {
            InitializeComponent();

            // ToUpper follows the current culture's casing rules, and so do all the menu titles
            // below.
            ShellHeaderTemplateName.HeaderText = Localization.Resources.EntriesMenuTitle.ToUpper();

            EntriesMenuCollView.SelectionChanged += OnCollectionViewSelectionChanged;

            InitializeMenu();
        }

        /// <summary>
        /// This is async void because it overrides a lifecycle method. The audit call runs after
        /// the base appearance logic, and every reappearance sends another page-load event.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await PZTelemetryService.SendAuditInfo("EntriesMenu", ActionType.PageLoad);
        }

        async void OnCollectionViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reset to ensure can re-select the same element
            EntriesMenuCollView.SelectedItem = null;
            
            // The as cast gives null for anything that is not a QUATEZOMenuItem. FirstOrDefault
            // gives null when the selection is empty, as it can be after the reset above, and that
            // null is passed on to OnMenuSelectedCommand.
            await OnMenuSelectedCommand(e.CurrentSelection.FirstOrDefault() as QUATEZOMenuItem);
        }

        #endregion

        #region Other Methods
        /// <summary>
        /// The menu depends on the role. The three player roles get all seven items, QUATEZOStaff
        /// gets six with protected ranking removed, QUATEZOAgent and QUATEZOCoach get three, and
        /// any other role gets the two list pages.
        /// </summary>
        private void InitializeMenu()
        {
            var items = new List<QUATEZOMenuItem>
            {
                new QUATEZOMenuItem
                {
                    // The icon here comes from application resources by key, while the agent,
                    // coach and fallback lists below use the name LinkRight instead.
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.EntriesTitle.ToUpper(),
                    LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                    PageNameOrUri = "EntriesPageKey"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.AcceptanceListsTitle.ToUpper(),
                    LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                    PageNameOrUri = "AcceptancePageKey"
                },
                new QUATEZOMenuItem()
                {
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.PreliminaryListsTitle.ToUpper(),
                    LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                    PageNameOrUri = "PreliminaryListPageKey"
                },
                new QUATEZOMenuItem()
                {
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.EntryActivityTitle.ToUpper(),
                    LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                    PageNameOrUri = "EntryActivitiesPageKey"
                },
                new QUATEZOMenuItem()
                {
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.WithdrawalsTitle.ToUpper(),
                    LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                    PageNameOrUri = "WithdrawalPageKey"
                },
                new QUATEZOMenuItem()
                {
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.FindAPartnerTitle.ToUpper(),
                    LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                    PageNameOrUri = "FindPartnerPageKey"
                },
                new QUATEZOMenuItem()
                {
                    LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"],
                    Title = Localization.Resources.ProtectedRankingTitle.ToUpper(),
                    LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                    PageNameOrUri = "ProtectedRankingPageKey"
                }
            };


            // A new array of the three player roles is built on each call and checked with Any.
            // Because this test comes first, a player role never reaches the staff branch.
            if (new Roles[] { Roles.RegisteredPlayer, Roles.DivisionIPlayer, Roles.DivisionIIPlayer }.Any(a => a == App.UserSession.Role))
            {
                EntriesMenuCollView.ItemsSource = items;
            }
            else if (App.UserSession.Role == Roles.QUATEZOStaff)
            {
                // The item is found by comparing titles, ignoring case, against the same
                // upper-cased resource used to build it. Single throws if no title matches or if
                // more than one does, for example when another localized title upper-cases to the
                // same text.
                var protectedRankingItem = items.Single(m => String.Compare(m.Title, Localization.Resources.ProtectedRankingTitle.ToUpper(), true) == 0);
                items.Remove(protectedRankingItem);

                EntriesMenuCollView.ItemsSource = items;
            }
            else if (App.UserSession.Role == Roles.QUATEZOAgent || App.UserSession.Role == Roles.QUATEZOCoach)
            {
                // This replaces the list rather than filtering it, so the seven items built above
                // are discarded for these roles.
                items = new List<QUATEZOMenuItem>
                {
                    new QUATEZOMenuItem()
                    {
                        LaunchImage = "LinkRight",
                        Title = Localization.Resources.AcceptanceListsTitle.ToUpper(),
                        LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                        PageNameOrUri = "AcceptancePageKey"
                    },
                    new QUATEZOMenuItem()
                    {
                        LaunchImage = "LinkRight",
                        Title = Localization.Resources.PreliminaryListsTitle.ToUpper(),
                        LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                        PageNameOrUri = "PreliminaryListPageKey"
                    },
                    new QUATEZOMenuItem()
                    {
                        LaunchImage = "LinkRight",
                        Title = Localization.Resources.FindAPartnerTitle.ToUpper(),
                        LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                        PageNameOrUri = "FindPartnerPageKey"
                    }
                };

                EntriesMenuCollView.ItemsSource = items;

                // Only this branch calls SetName; the other roles set ItemsSource without it.
                PZTelemetryService.SetName("EntriesMenu", "EntriesMenu");
            }
            else
            {
                // This is the fallback for any role value not matched by the branches above.
                items = new List<QUATEZOMenuItem>
                {
                    new QUATEZOMenuItem()
                    {
                        LaunchImage = "LinkRight",
                        Title = Localization.Resources.AcceptanceListsTitle.ToUpper(),
                        LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                        PageNameOrUri = "AcceptancePageKey"
                    },
                    new QUATEZOMenuItem()
                    {
                        LaunchImage = "LinkRight",
                        Title = Localization.Resources.PreliminaryListsTitle.ToUpper(),
                        LinkType = TALVENOR.Models.Enums.QUATEZOLinkType.Internal,
                        PageNameOrUri = "PreliminaryListPageKey"
                    }
                };

                EntriesMenuCollView.ItemsSource = items;
            }
        }
        #endregion
    }
}
