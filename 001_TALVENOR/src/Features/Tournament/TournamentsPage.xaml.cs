/*
 * Drives the calendar tab's six sections from one header menu. The constructor builds the menu and
 * each section's filters, and OnAppearing selects the first item and loads it once. After that,
 * every menu choice, filter tap, retry or pull-to-refresh calls LoadTab with the current menu id.
 * LoadTab shows only the chosen section and fetches its data through RunLoad, returning whether
 * anything was found. The calendar weeks and PDF link it stores feed the search and PDF taps, and
 * detail-sheet and link taps open the URL of the tapped row's bound item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Tournament.Models;
using TALVENOR.Framework;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Tournament
{
    /// <summary>
    /// The calendar tab: tournament calendar, cut-offs, detail sheets, hotels, visas and
    /// transportation of the current event year, one section at a time from the header menu.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentsPage : ContentBasePage
    {
        /// <summary>
        /// These ids are the menu items' Ids and LoadTab's switch cases; TransportationTab has no
        /// case of its own and is reached through default.
        /// </summary>
        private const int CalendarTab = 1, CutOffsTab = 2, DetailSheetsTab = 3, HotelsTab = 4, VisasTab = 5, TransportationTab = 6;

        private readonly ITournamentCalendarService _tournamentService;
        /// <summary>
        /// Lives in the shell header template; its SelectedItem decides CurrentTab.
        /// </summary>
        private FilterTextHeaderControl _navFilterControl;

        public TournamentsPage()
        {
            // Must run first: the header template and the tab sections are created here and looked
            // up right after.
            InitializeComponent();
            _tournamentService = ServiceLocator.Instance.Resolve<ITournamentCalendarService>();

            _navFilterControl = ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            // List height in device-independent units, less a platform offset. For example, 2400
            // pixels at density 3 gives 800, so 635 on Android and 695 elsewhere.
            _navFilterControl.ListHeight = (int)(displayInfo.Height / displayInfo.Density) - (Device.RuntimePlatform == Device.Android ? 165 : 105);
            _navFilterControl.FilterHeaderTitle = Localization.Resources.TournamentsTitle.ToUpper();
            _navFilterControl.BorderColor = Color.Gray;
            // Calendar is marked selected and Transportation is flagged as the last item, matching
            // the tab ids above.
            _navFilterControl.ItemsSource = new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem { Id = CalendarTab, Title = Localization.Resources.CalendarText.ToUpper(), IsSelected = true },
                new QUATEZOCheckMenuItem { Id = CutOffsTab, Title = string.Format(Localization.Resources.CutOffsText, string.Empty).ToUpper() },
                new QUATEZOCheckMenuItem { Id = DetailSheetsTab, Title = Localization.Resources.DetailSheetBtnText.ToUpper() },
                new QUATEZOCheckMenuItem { Id = HotelsTab, Title = Localization.Resources.HotelsText.ToUpper() },
                new QUATEZOCheckMenuItem { Id = VisasTab, Title = Localization.Resources.VisasText.ToUpper() },
                new QUATEZOCheckMenuItem { Id = TransportationTab, Title = Localization.Resources.TransportationText.ToUpper(), IsLastItem = true },
            };
            // The header shows the first title now, but SelectedItem stays null until OnAppearing,
            // which uses that to load once.
            _navFilterControl.FilterValue = _navFilterControl.ItemsSource.First().Title;
            _navFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;

            // Each section keeps its own filter items, so a choice in one does not mark another;
            // the first item of each is chosen.
            var calendarTypes = TypeFilterItems(TournamentType.All, TournamentType.Tour, TournamentType.CH, TournamentType.GS);
            CalendarTabSection.QUATEZOFilterMenuItemLinks = calendarTypes;
            CalendarTabSection.FilterSelectedItem = calendarTypes.First();
            var cutOffTypes = TypeFilterItems(TournamentType.Tour, TournamentType.CH);
            var cutOffYears = YearFilterItems();
            CutOffTabSection.QUATEZOFilterMenuItemLinks = cutOffTypes;
            CutOffTabSection.FilterSelectedItem = cutOffTypes.First();
            CutOffTabSection.YearFilterLinks = cutOffYears;
            CutOffTabSection.YearFilterSelectedItem = cutOffYears.First();
            var detailSheetTypes = TypeFilterItems(TournamentType.All, TournamentType.Tour, TournamentType.CH, TournamentType.GS);
            var detailSheetYears = YearFilterItems();
            DetailSheetTabSection.QUATEZOEventFilterMenuItems = detailSheetTypes;
            DetailSheetTabSection.EventFilterSelectedItem = detailSheetTypes.First();
            DetailSheetTabSection.YearFilterLinks = detailSheetYears;
            DetailSheetTabSection.YearFilterSelectedItem = detailSheetYears.First();
            // Detail sheets show both the event filter and the year filter. Cut-offs get years
            // too, but the calendar has none, since it always uses the current event year.
            DetailSheetTabSection.ShowEventFilter = DetailSheetTabSection.ShowYearFilter = true;
            var hotelLinks = LinkFilterItems();
            HotelsTabSection.QUATEZOHotelFilterMenuItems = hotelLinks;
            HotelsTabSection.HotelFilterSelectedItem = hotelLinks.First();
            var visaLinks = LinkFilterItems();
            VisasTabSection.VisaFilterMenuItemLinks = visaLinks;
            VisasTabSection.VisaFilterSelectedItem = visaLinks.First();
            VisasTabSection.ShowFilter = true;
            var transportLinks = LinkFilterItems();
            TransportationTabSection.TransportFilterMenuItemLinks = transportLinks;
            TransportationTabSection.TransportFilterSelectedItem = transportLinks.First();
        }

        /// <summary>
        /// Tournament types to filter by; the item id is the type's value.
        /// </summary>
        private static ObservableRangeCollection<QUATEZOCheckMenuItem> TypeFilterItems(params TournamentType[] types)
        {
            // Id is the enum's integer value and the title is its name in capitals, for example CH
            // becomes CH; LoadTab casts the Id back to TournamentType.
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>(types.Select(type => new QUATEZOCheckMenuItem { Id = (int)type, Title = type.ToString().ToUpper() }));
        }

        /// <summary>
        /// The current event year and the one before it.
        /// </summary>
        private static ObservableRangeCollection<QUATEZOCheckMenuItem> YearFilterItems()
        {
            var eventYear = App.CurrentSettings.CurrentEventYear;
            // For event year N the items are N then N−1, so First() picks the current year; Id and
            // EventYear both hold the year, and LoadTab reads EventYear.
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>(new[] { eventYear, eventYear - 1 }.Select(year => new QUATEZOCheckMenuItem { Id = year, EventYear = year, Title = year.ToString() }));
        }

        /// <summary>
        /// The tour's links or the challengers' links of hotels, visas and transportation.
        /// </summary>
        private static ObservableRangeCollection<QUATEZOCheckMenuItem> LinkFilterItems()
        {
            // Ids use TournamentType values so that Links can compare a selection with CH.
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem { Id = (int)TournamentType.Tour, Title = Localization.Resources.TourText.ToUpper() },
                new QUATEZOCheckMenuItem { Id = (int)TournamentType.CH, Title = Localization.Resources.ChallengerText.ToUpper() },
            };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Runs only while nothing is selected, normally on the first appearance, so coming
            // back to the page keeps the loaded section instead of reloading it.
            if (_navFilterControl.SelectedItem == null)
            {
                _navFilterControl.SelectedItem = _navFilterControl.ItemsSource.First();
                await LoadTab(CalendarTab);
            }

            // Telemetry runs on every appearance, after the first load finishes.
            PZTelemetryService.SetName("Tournaments", "Tournaments");
            await PZTelemetryService.SendAuditInfo("Tournaments", ActionType.PageLoad);
        }

        /// <summary>
        /// Falls back to the calendar while the menu has no selection.
        /// </summary>
        private int CurrentTab => _navFilterControl.SelectedItem?.Id ?? CalendarTab;

        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            // Relies on the control having set SelectedItem before raising the event; the header
            // text follows the choice before the load starts.
            _navFilterControl.FilterValue = _navFilterControl.SelectedItem.Title;
            await LoadTab(CurrentTab);
        }

        private async void OnRetryTapped(object sender, EventArgs e) => await LoadTab(CurrentTab);

        /// <summary>
        /// The list's refresh spinner is cleared only after the load returns.
        /// </summary>
        private async void OnRefreshing(object sender, EventArgs e)
        {
            await LoadTab(CurrentTab);
            if (sender is ListView listView)
                listView.IsRefreshing = false;
        }

        /// <summary>
        /// A filter change in any section reloads the current section with the new selection.
        /// </summary>
        private async void OnFilterTapped(object sender, FilterItemArgs e) => await LoadTab(CurrentTab);

        private async Task LoadTab(int tab)
        {
            // Visibility is set before fetching, so the chosen section is shown while RunLoad
            // works and the others are hidden.
            CalendarTabSection.IsVisible = tab == CalendarTab;
            CutOffTabSection.IsVisible = tab == CutOffsTab;
            DetailSheetTabSection.IsVisible = tab == DetailSheetsTab;
            HotelsTabSection.IsVisible = tab == HotelsTab;
            VisasTabSection.IsVisible = tab == VisasTab;
            TransportationTabSection.IsVisible = tab == TransportationTab;

            // Each case returns whether data was found, which RunLoad receives as the result of
            // the load.
            await RunLoad(ActivityIndicator, async () =>
            {
                switch (tab)
                {
                    case CalendarTab:
                        // Valid because TypeFilterItems used the enum values as Ids.
                        var calendarType = (TournamentType)CalendarTabSection.FilterSelectedItem.Id;
                        // Always the current event year: the calendar section has no year filter.
                        var calendar = await _tournamentService.GetTournamentCalendar(App.CurrentSettings.CurrentEventYear, calendarType);
                        // Kept so the search page can list the same weeks.
                        _calendarWeeks = calendar.Item1;
                        // One group per week, keyed by WeekofYear.
                        CalendarTabSection.CalendarGrouped = _calendarWeeks.Select(week => new GroupedList<string, Tournament>(week.WeekofYear, week.Tournaments)).ToList();
                        // Example: CH picks the challenger PDF, while All, Tour and GS pick the
                        // tour PDF. A missing Item2 leaves the URL null and sets
                        // IsPDFCalenderAvailable to false.
                        _calendarPdfUrl = calendarType == TournamentType.CH ? calendar.Item2?.PdfDownloadUrlChallenger : calendar.Item2?.PdfDownloadUrlTour;
                        CalendarTabSection.IsPDFCalenderAvailable = !string.IsNullOrEmpty(_calendarPdfUrl);
                        return _calendarWeeks.Any();
                    case CutOffsTab:
                        // The year comes from the year filter's EventYear and the type from the
                        // type filter's Id.
                        var cutOffs = await _tournamentService.GetTournamentCutoffs(CutOffTabSection.YearFilterSelectedItem.EventYear, (TournamentType)CutOffTabSection.FilterSelectedItem.Id);
                        // A cut-off's date is not in its JSON: it is the start of its week.
                        cutOffs.ForEach(week => week.TournamentCutOffs.ForEach(cutOff => cutOff.EventDate = week.WeekStart));
                        CutOffTabSection.CutOffGrouped = cutOffs.Select(week => new GroupedList<string, TournamentCutOff>(week.WeekofYear, week.TournamentCutOffs)).ToList();
                        return cutOffs.Any();
                    case DetailSheetsTab:
                        var detailSheets = await _tournamentService.GetDetailSheets(DetailSheetTabSection.YearFilterSelectedItem.EventYear, (TournamentType)DetailSheetTabSection.EventFilterSelectedItem.Id);
                        DetailSheetTabSection.DetailListItems = detailSheets?.Content?.DetailSheets;
                        // A missing Content or list counts as no data. DetailListItems is then
                        // null, which OnSearchTapped replaces with an empty list.
                        return detailSheets?.Content?.DetailSheets?.Any() == true;
                    case HotelsTab:
                        // Hotels, visas and transportation are fetched again on each load; the
                        // filter only picks which half of the response is shown.
                        HotelsTabSection.HotelInfo = (await _tournamentService.GetHotels())?.Content;
                        HotelsTabSection.HotelCollection = Links(HotelsTabSection.HotelInfo, HotelsTabSection.HotelFilterSelectedItem);
                        return HotelsTabSection.HotelCollection.Any();
                    case VisasTab:
                        VisasTabSection.VisaInfo = (await _tournamentService.GetVisas())?.Content;
                        VisasTabSection.VisaCollection = Links(VisasTabSection.VisaInfo, VisasTabSection.VisaFilterSelectedItem);
                        return VisasTabSection.VisaCollection.Any();
                    // Reached by TransportationTab and by any id not matched above.
                    default:
                        TransportationTabSection.TransportationInfo = (await _tournamentService.GetTransportation())?.Content;
                        TransportationTabSection.TransportCollection = Links(TransportationTabSection.TransportationInfo, TransportationTabSection.TransportFilterSelectedItem);
                        return TransportationTabSection.TransportCollection.Any();
                }
            });
        }

        /// <summary>
        /// Shared with the tap handlers: null until a calendar load sets them, and replaced on each
        /// calendar load.
        /// </summary>
        private List<TournamentGroup> _calendarWeeks;
        private string _calendarPdfUrl;

        /// <summary>
        /// The tour's links or the challengers' links, as the section's filter says.
        /// </summary>
        private static List<Challenger> Links(TourDetails details, QUATEZOCheckMenuItem filter)
        {
            // Example: a CH filter yields details.Challenger and a Tour filter yields
            // details.Tour. Missing details or a missing list give an empty list, so Any() in
            // LoadTab sees false.
            return (filter.Id == (int)TournamentType.CH ? details?.Challenger : details?.Tour) ?? new List<Challenger>();
        }

        /// <summary>
        /// The calendar's weeks are searched by week; the detail sheets as one list.
        /// </summary>
        private async void OnSearchTapped(object sender, EventArgs e)
        {
            // Every section other than detail sheets searches the calendar weeks, which are empty
            // until the calendar has loaded.
            if (CurrentTab == DetailSheetsTab)
                await NavigateToAsync(new TournamentSearchPage(DetailSheetTabSection.DetailListItems ?? new List<Tournament>()));
            else
                await NavigateToAsync(new TournamentGroupSearchPage(_calendarWeeks ?? new List<TournamentGroup>()));
        }

        private async void OnDetailSheetTapped(object sender, EventArgs e)
        {
            // The tapped view's BindingContext is the Tournament of its row; any other context is
            // ignored.
            var tournament = (sender as BindableObject)?.BindingContext as Tournament;
            if (!string.IsNullOrEmpty(tournament?.DetailsSheetUrl))
                await LaunchExternalSite(tournament.DetailsSheetUrl);
        }

        private async void OnPDFIconTapped(object sender, EventArgs e)
        {
            // Set only by a calendar load, so nothing opens before one has found a PDF URL.
            if (!string.IsNullOrEmpty(_calendarPdfUrl))
                await LaunchExternalSite(_calendarPdfUrl);
        }

        private async void OnLinkTapped(object sender, EventArgs e)
        {
            // Rows of hotels, visas and transportation are bound to Challenger items, each opened
            // through its FormUrl.
            var link = (sender as BindableObject)?.BindingContext as Challenger;
            if (!string.IsNullOrEmpty(link?.FormUrl))
                await LaunchExternalSite(link.FormUrl);
        }
    }
}
