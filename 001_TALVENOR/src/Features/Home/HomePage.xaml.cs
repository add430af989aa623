/*
 * Code-behind for the home screen. It resolves the authentication and home services, sets two
 * role-based flags once in the constructor, and loads a home feed of articles, cup settings and
 * entry deadlines. OnAppearing and pull-to-refresh both go through LoadPageData, which fetches
 * only when no deadlines are cached or a refresh is in progress. Fetched cup dates are written
 * into App.CurrentSettings, and deadlines are sorted by date before binding. Tap handlers read the
 * bound item from the sender's BindingContext and navigate to article details or entries pages.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Login;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TALVENOR.Features.Home
{
    /// <summary>
    /// Interaction logic for HomePage.xaml
    /// </summary>
    public partial class HomePage : TALVENOR.Framework.ContentBasePage
    {
        readonly IAuthenticationService _authService;
        readonly IHomeService _homeService;
        /// <summary>
        /// Passed unchanged to HomeFeedAsync on every fetch.
        /// </summary>
        private const int _numberOfWeeks = 40;
        /// <summary>
        /// Acts as the cache test in LoadPageData. It stays empty when the feed has no deadlines,
        /// so every OnAppearing then fetches again.
        /// </summary>
        List<EventsByDeadline> _entryDeadlines;
        bool _isQuatezoCupAuthorized;
        /// <summary>
        /// Read later by HomeEntryFrame_IsAuthorized, so it must be set before any entry frame
        /// raises that event.
        /// </summary>
        bool IsAuthorized;

        /// <summary>
        /// This comparer is using to sort list by specific object property: https://stackoverflow.com/a/7214196
        /// </summary>
        IComparer<EventsByDeadline> eventsByDeadlineComparer = OrderedComparer<EventsByDeadline>.OrderBy(x => x.EntryDeadlineDate);

        public HomePage()
        {
            InitializeComponent();

            Xamarin.Forms.Shell.SetNavBarIsVisible(this, false);

            _authService = ServiceLocator.Instance.Resolve<IAuthenticationService>();
            _homeService = ServiceLocator.Instance.Resolve<IHomeService>();
            _entryDeadlines = new List<EventsByDeadline>();
            // The two role sets differ: QUATEZOStaff may enter tournaments but is not authorized
            // for the cup panel. Both flags must be set before OnAppearing loads data.
            AuthorizeUser();
            AuthorizeQUATEZOCupUser();
            App.StartTimer();
        }

        async void Refreshview_Refreshing(object sender, EventArgs e)
        {

            // IsRefreshing must be true before LoadPageData runs, because its cache check treats a
            // refresh as a reason to fetch even when deadlines are already loaded.
            Refreshview.IsRefreshing = true;
            await LoadPageData();
            Refreshview.IsRefreshing = false;
        }
        /// <summary>
        /// Authorize user for Entering into the tournaments
        /// </summary>
        void AuthorizeUser()
        {
            var requiredRoles = new TALVENOR.Framework.Authorization.Roles[] 
            {
                TALVENOR.Framework.Authorization.Roles.DivisionIPlayer,
                TALVENOR.Framework.Authorization.Roles.DivisionIIPlayer,
                TALVENOR.Framework.Authorization.Roles.RegisteredPlayer,
                TALVENOR.Framework.Authorization.Roles.QUATEZOStaff
            };
            // The user passes if they hold any of the four listed roles.
            IsAuthorized = AuthorizationManager.IsAuthorized(requiredRoles);
        }

        /// <summary>
        /// Authorize user for for QUATEZO Cup
        /// </summary>
        void AuthorizeQUATEZOCupUser()
        {
            var requiredRoles = new TALVENOR.Framework.Authorization.Roles[]
            {
                TALVENOR.Framework.Authorization.Roles.DivisionIPlayer,
                TALVENOR.Framework.Authorization.Roles.DivisionIIPlayer,
                TALVENOR.Framework.Authorization.Roles.RegisteredPlayer
            };
            // This set omits QUATEZOStaff, so staff-only users get false here while IsAuthorized
            // is true.
            _isQuatezoCupAuthorized = AuthorizationManager.IsAuthorized(requiredRoles);
        }

        /// <summary>
        /// Fires when page becomes visible
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The grid stays busy for the whole load, including the error path, because
            // LoadPageData catches its own exceptions.
            ActivityGrid.IsBusy = true;
            await LoadPageData();
            ActivityGrid.IsBusy = false;

            HomePageBottomBackground.IsVisible = true;

            //Telemetry
            await PZTelemetryService.SendAuditInfo("Home",
                                                   ActionType.PageLoad,
                                                   LogType.Message);

            PZTelemetryService.SetName("Home", "Home");
        }

        async Task LoadPageData()
        {
            try
            {
                // Skips the network call on repeat appearances once deadlines are cached. A
                // pull-to-refresh always fetches.
                if (!_entryDeadlines.Any() || Refreshview.IsRefreshing)
                {
                    var response = await _homeService.HomeFeedAsync(_numberOfWeeks);
                    if (response != null)
                    {
                        //Load Articles
                        List<Article> articleCollection = response.Content.ArticleCollection;

                        //Load QUATEZO cup data
                        QuatezoCupSettings quatezoCupData = response.Content.QuatezoCupData;
                        //Save QUATEZO cup data
                        App.CurrentSettings.QUATEZOCupDeadlineDate = quatezoCupData.EndDate;
                        // The cup dates are stored app-wide before the UI is updated, so other
                        // screens can read them.
                        App.CurrentSettings.QUATEZOCupStartDate = quatezoCupData.StartDate;
                        var now = DateTime.Now;

                        Atpcupframe.BindingContext = quatezoCupData;
                        Atpcupframe.IsQuatezoCupAuthorized = _isQuatezoCupAuthorized;

                        //Load collection to UI
                        BindableLayout.SetItemsSource(ArticlesView, articleCollection);

                        //Sort deadline list by Date
                        if (response.EntryDeadlines.Any() && response.EntryDeadlines[0].Events != null)
                        {
                            List<EventsByDeadline> sortedList = response.EntryDeadlines;
                            // List.Sort reorders the response's list in place, ascending by
                            // EntryDeadlineDate through the comparer. Items with equal dates keep
                            // no guaranteed order.
                            sortedList.Sort(eventsByDeadlineComparer);
                            _entryDeadlines = sortedList;

                            //Load collection to UI
                            BindableLayout.SetItemsSource(EntriesDeadlineLayout, _entryDeadlines);
                        }
                        else
                        {
                            // Runs when the feed has no deadlines or the first group has null
                            // Events. Any previously bound deadlines stay as they were.
                            EntryLabel.Text = Localization.Resources.NoEventsForEntryText;
                            EntryLabel.HorizontalTextAlignment = TextAlignment.Center;
                        }

                        ActivityGrid.ShowMessage = false;
                        EntryLabel.IsVisible = true;

                        // The frame shows only when now lies strictly between start and end. With
                        // a start one day ago and an end one day ahead it is visible. At the exact
                        // start or end tick it is hidden.
                        Atpcupframe.IsVisible = (quatezoCupData.StartDate.ToLocalTime().Ticks < now.Ticks) && (now.Ticks < quatezoCupData.EndDate.Ticks);
                    }

                    else
                    {
                        // A null response shows an informational empty message with no retry
                        // button.
                        ActivityGrid.IsTryAgainButtonVisible = false;
                        //Show a message
                        ActivityGrid.Message = Localization.Resources.EmptyMsg;
                        ActivityGrid.MessageType = MessageTypes.InformationMsg;
                        ActivityGrid.ShowMessage = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during fetch or binding lands here. The retry button's visibility is
                // left as it was.
                ActivityGrid.Message = Localization.Resources.ErrorMessage;
                ActivityGrid.MessageType = MessageTypes.ErrorMsg;
                ActivityGrid.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
        }

        async void ArticleFrame_SelectedArticleTapped(object sender, EventArgs e)
        {
            var frame = sender as ArticleFrame;
            Article article = frame.BindingContext as Article;
            // The bound Article supplies only its ArticleId to the details page.
            await NavigateToAsync(new ArticleDetailsPage(article.ArticleId));
        }

        async void Atpcupframe_SelectedEnterTap(object sender, EventArgs e)
        {
            await NavigateToAsync(new TALVENOR.Features.Entries.EntriesPage("UnitedCup", 0));
        }

        void HomeEntryFrame_IsAuthorized(object sender, EventArgs e)
        {
            var frame = sender as HomeEntryFrame;
            // Each entry frame asks for its flag through this event, and the page answers with the
            // value computed in the constructor.
            frame.IsAuthorized = IsAuthorized;
        }

        async void HomeEntryFrame_SelectedDeadlineTapped(object sender, EventArgs e)
        {
            var button = sender as Button;
            var eventData = button.BindingContext as EventsByDeadline;
            // DateTime.ToString() formats with the current culture, so the string passed to
            // EntriesPage depends on device settings.
            var selectedDate = eventData.EntryDeadlineDate.ToString();
            await NavigateToAsync(new TALVENOR.Features.Entries.EntriesPage(selectedDate, 0));
        }
    }
}
