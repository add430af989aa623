/*
 * Shows a fixed menu of external ranking and statistics links in a CollectionView and passes each
 * tapped entry to the inherited menu-selection handler. The constructor sets up a custom Shell
 * back button, creates the empty backing list and then fills it once in InitializeMenu. Each time
 * the page appears, it sends a page-load audit record.
 */
using System.Collections.Generic;
using System.Linq;
using TALVENOR.Features.Audit;
using TALVENOR.Framework;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Templates.NavBars;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.More
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RankingsPage : MenuContentPage
    {
        /// <summary>
        /// Backing list used as the view's ItemsSource. It stays empty until InitializeMenu
        /// replaces it with the eight entries it builds.
        /// </summary>
        List<QUATEZOMenuItem> _quatezoMenuCollection;

        public RankingsPage()
        {
            InitializeComponent();

            // Overrides the Shell back button: its icon comes from the app resource dictionary,
            // and a tap awaits the inherited OnBackPress. The resource indexer throws if the key
            // is missing.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () =>
                {
                    await OnBackPress();
                }),
            });

            // Must exist before InitializeMenu runs, because its Any() check would throw on a null
            // list.
            _quatezoMenuCollection = new List<QUATEZOMenuItem>();

            InitializeMenu();
        }
        
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Runs after base.OnAppearing on every appearance, not only the first, so each visit
            // logs a PageLoad message for "Rankings" with a load time of 0.
            await PZTelemetryService.SendAuditInfo(pageVisited: "Rankings", actionType: ActionType.PageLoad, logType: LogType.Message,
                PageLoadTime: 0);
        }

        /// <summary>
        /// Clearing SelectedItem lets the same row be tapped again. It also raises this event once
        /// more with an empty selection, and in that nested call FirstOrDefault returns null, so
        /// OnMenuSelectedCommand receives null.
        /// </summary>
        async void RankingsCollView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((CollectionView)sender).SelectedItem = null;
            await OnMenuSelectedCommand(e.CurrentSelection
                                          .FirstOrDefault() as QUATEZOMenuItem);
        }
        
        void InitializeMenu()
        {
            // Keeps the method idempotent: a second call leaves the existing list and binding as
            // they are.
            if (_quatezoMenuCollection.Any())
            {
                return;
            }
            
            // Entry order is display order. Each title is the localized text upper-cased using the
            // current culture, and every entry is marked External with a URI as its target.
            var menuCollection = new List<QUATEZOMenuItem>
            {
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.SinglesText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = "https://www.tour-site.example/en/rankings/singles"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.RaceRankingsText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = "https://www.tour-site.example/en/rankings/singles-race-to-turin"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.RaceToMilanText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = "https://www.tour-site.example/en/rankings/race-to-milan"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.DoublesText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = "https://www.tour-site.example/en/rankings/doubles"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.DoublesRaceText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = "https://www.tour-site.example/en/rankings/doubles-team-rankings"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.PrizeMoneyText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = "http://www.live-scores.example/posting/ramr/current_prize.pdf"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.StatisticsText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = "https://www.tour-site.example/en/stats"
                },
                new QUATEZOMenuItem
                {
                    LaunchImage = Application.Current.Resources["ExternalIconDark"],
                    Title = Localization.Resources.HawkEyeText.ToUpper(),
                    LinkType = QUATEZOLinkType.External,
                    PageNameOrUri = " https://www.player-zone.example/rankings/hawkeye"
                },
            };

            _quatezoMenuCollection = menuCollection;

            // The binding is set only here, after the list is fully built, so the view shows the
            // complete menu at once.
            RankingsCollView.ItemsSource = _quatezoMenuCollection;
        }
    }
}
