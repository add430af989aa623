/*
 * Switches one page between four acceptance sections. The Id of the header filter's selected menu
 * item picks the tab, and LoadTab shows only that section and fetches its data inside RunLoad. The
 * delegate passed to RunLoad returns whether data arrived. Singles and doubles event lists are
 * fetched once and cached in fields, while the on-site and cup lists are fetched again on every
 * visit. Choosing an event loads its list and splits it at the cut-off into main draw and
 * alternates. The singles main draw is also kept so the column taps can re-sort it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TALVENOR.Controls;
using TALVENOR.Features.Acceptance.Models;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Common;
using TALVENOR.Framework;
using TALVENOR.Models;
using TALVENOR.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Acceptance
{
    /// <summary>
    /// Acceptance lists: singles and doubles per event (main draw and alternates), the doubles
    /// on-site lists and the cup documents, one tab at a time from the header menu.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcceptancePage : ContentBasePage
    {
        /// <summary>
        /// Menu Ids as compared in LoadTab; any Id other than 1 to 3 falls into the cup branch.
        /// </summary>
        private const int SinglesTab = 1, DoublesTab = 2, DoublesOnSiteTab = 3, QUATEZOCupTab = 4;

        private readonly IAcceptanceService _acceptanceService;
        private FilterTextHeaderControl _navFilterControl;
        /// <summary>
        /// Null until a fetch returns data. A fetch that returns nothing leaves it null, so the
        /// next visit to the tab tries again.
        /// </summary>
        private List<Event> _singlesEvents;
        private List<Event> _doublesEvents;
        /// <summary>
        /// The singles main draw in split order, kept as the base that every sort starts from.
        /// </summary>
        private List<AcceptanceDetails> _singlesMainDraw;
        /// <summary>
        /// The column last sorted and its direction; together they decide whether the next tap on a
        /// column sorts up or down.
        /// </summary>
        private string _singlesSortedBy;
        private bool _singlesSortedDescending;

        public AcceptancePage()
        {
            InitializeComponent();
            _acceptanceService = ServiceLocator.Instance.Resolve<IAcceptanceService>();

            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())
            });

            _navFilterControl = ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            // The list height is in device-independent units: the screen height in pixels divided
            // by the density, minus a fixed amount per platform.
            _navFilterControl.ListHeight = (int)(displayInfo.Height / displayInfo.Density) - (Device.RuntimePlatform == Device.Android ? 165 : 105);
            _navFilterControl.FilterHeaderTitle = Localization.Resources.AcceptanceListsTitle.ToUpper();
            _navFilterControl.BorderColor = Color.Gray;
            _navFilterControl.ItemsSource = QUATEZOMenuGenerator.GetAcceptanceNavigationMenu();
            _navFilterControl.FilterValue = _navFilterControl.ItemsSource.FirstOrDefault()?.Title;
            _navFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Only an appearance with nothing selected picks the first menu item and loads its
            // tab. Later appearances keep the current tab and its loaded data.
            if (_navFilterControl.SelectedItem == null)
            {
                _navFilterControl.SelectedItem = _navFilterControl.ItemsSource.FirstOrDefault();
                await LoadTab(_navFilterControl.SelectedItem.Id);
            }

            PZTelemetryService.SetName("AcceptanceList", "AcceptanceList");
            await PZTelemetryService.SendAuditInfo("AcceptanceList", ActionType.PageLoad);
        }

        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            _navFilterControl.FilterValue = _navFilterControl.SelectedItem.Title;
            await LoadTab(_navFilterControl.SelectedItem.Id);
        }

        private async void OnRetryTapped(object sender, EventArgs e)
        {
            await LoadTab(_navFilterControl.SelectedItem?.Id ?? SinglesTab);
        }

        private async Task LoadTab(int tab)
        {
            // Visibility is set before the fetch, so the chosen section shows while its data loads
            // and also if the fetch fails.
            SinglesTabSection.IsVisible = tab == SinglesTab;
            DoublesTabSection.IsVisible = tab == DoublesTab;
            DoublesOnSiteTabSection.IsVisible = tab == DoublesOnSiteTab;
            QUATEZOCupTabSection.IsVisible = tab == QUATEZOCupTab;

            await RunLoad(ActivityIndicator, async () =>
            {
                switch (tab)
                {
                    case SinglesTab:
                        // The event list and filter items are built once. Returning to the tab
                        // afterwards only reports the cached result and does not reset the filter
                        // to the placeholder.
                        if (_singlesEvents == null)
                        {
                            _singlesEvents = (await _acceptanceService.GetSinglesAcceptanceAvailableEventsAsync())?.EventsData;
                            SinglesTabSection.QuatezoSinglesFilterEventsItems = ToFilterItems(_singlesEvents);
                            SinglesTabSection.SinglesFilterSelectedItem = SelectATournamentItem();
                        }
                        return _singlesEvents != null;
                    case DoublesTab:
                        if (_doublesEvents == null)
                        {
                            _doublesEvents = (await _acceptanceService.GetDoublesAcceptanceAvailableEventsAsync())?.EventsData;
                            DoublesTabSection.QuatezoDoublesFilterEventsItems = ToFilterItems(_doublesEvents);
                            DoublesTabSection.DoublesFilterSelectedItem = SelectATournamentItem();
                        }
                        return _doublesEvents != null;
                    case DoublesOnSiteTab:
                        // Each null-conditional step turns a missing response or a missing nested
                        // part into null. The section then gets null as its list, and the result
                        // is false.
                        var onSite = (await _acceptanceService.GetDoublesOnSiteAcceptanceListAsync())?.DoublesOnSiteEventsResponse?.DoublesOnSiteEvents;
                        DoublesOnSiteTabSection.DoublesOnSiteAcceptanceList = onSite;
                        return onSite != null;
                    default:
                        var cup = (await _acceptanceService.GetQUATEZOCupAcceptanceListAsync())?.QUATEZOCupAcceptanceDetails;
                        QUATEZOCupTabSection.QUATEZOCupAcceptanceList = cup?.AcceptanceListDocuments;
                        QUATEZOCupTabSection.QUATEZOCupDescription = cup?.DescriptionText;
                        return cup != null;
                }
            });
        }

        private async void OnSingleFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            // The picked item's Id is matched against EventId. An Id that matches no cached event,
            // such as the placeholder's 0 when no event has that Id, returns without loading.
            var selectedEvent = _singlesEvents?.FirstOrDefault(ev => ev.EventId == e.QUATEZOCheckMenuItem?.Id);
            if (selectedEvent == null)
                return;

            await RunLoad(ActivityIndicator, async () =>
            {
                var list = (await _acceptanceService.GetSinglesAcceptanceListAsync(selectedEvent.EventYear, selectedEvent.EventId))?.Data;
                if (list == null)
                    return false;

                // The singles split uses the player's single rank against OriginalCutOff and sets
                // PlayerCutLine.
                var (mainDraw, alternates) = SplitAtCutOff(list.AcceptanceList, a => a.PlayerSglRank, list.OriginalCutOff, (item, isCutLine) => item.PlayerCutLine = isCutLine);
                _singlesMainDraw = mainDraw;
                // The list comes in ranking order, so a first tap on Rank reverses it.
                _singlesSortedBy = nameof(AcceptanceDetails.PlayerSglRank);
                // Because the direction starts ascending, a first tap on the name column sorts by
                // name ascending.
                _singlesSortedDescending = false;
                SinglesTabSection.AcceptanceSelectedEvent = selectedEvent;
                SinglesTabSection.AcceptanceListSinglesResponseData = list;
                // Fresh collections replace the section's lists instead of editing them, so each
                // load shows exactly the rows just fetched.
                SinglesTabSection.QuatezoMainDrawSinglesAcceptanceList = new ObservableRangeCollection<AcceptanceDetails>(mainDraw);
                SinglesTabSection.QuatezoAlternateDrawSinglesAcceptanceList = new ObservableRangeCollection<AcceptanceDetails>(alternates);
                SinglesTabSection.IsSinglesEventSelected = true;
                return true;
            });
        }

        private async void OnDoubleFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            var selectedEvent = _doublesEvents?.FirstOrDefault(ev => ev.EventId == e.QUATEZOCheckMenuItem?.Id);
            if (selectedEvent == null)
                return;

            await RunLoad(ActivityIndicator, async () =>
            {
                var list = (await _acceptanceService.GetDoublesAcceptanceListAsync(selectedEvent.EventYear, selectedEvent.EventId))?.Data;
                if (list == null)
                    return false;

                // The doubles split uses TeamCombinedRank against DoublesOriginalCutOff and sets
                // DoublesCutLine; no copy of this main draw is kept.
                var (mainDraw, alternates) = SplitAtCutOff(list.AcceptanceList, a => a.TeamCombinedRank, list.DoublesOriginalCutOff, (item, isCutLine) => item.DoublesCutLine = isCutLine);
                DoublesTabSection.AcceptanceDoublesSelectedEvent = selectedEvent;
                DoublesTabSection.AcceptanceListDoublesResponseData = list;
                DoublesTabSection.QuatezoMainDrawDoublesAcceptanceList = mainDraw;
                DoublesTabSection.QuatezoAlternateDrawDoublesAcceptanceList = alternates;
                DoublesTabSection.IsDoublesEventSelected = true;
                return true;
            });
        }

        private void OnPlayerNameSortTapped(object sender, EventArgs e)
        {
            // Names sort by their "Last, First" text, using the default culture-sensitive string
            // comparison.
            SortSinglesMainDraw(nameof(AcceptanceDetails.PlayerName), a => a.PlayerName);
        }

        private void OnRankSortTapped(object sender, EventArgs e)
        {
            // A rank that is not a whole number sorts as int.MaxValue. For example, "12", "" and
            // "3" sort ascending to "3", "12", "", and descending to "", "12", "3".
            SortSinglesMainDraw(nameof(AcceptanceDetails.PlayerSglRank), a => int.TryParse(a.PlayerSglRank, out var rank) ? rank : int.MaxValue);
        }

        /// <summary>
        /// Sorts the main draw up by the tapped column; a second tap on the same column sorts it down.
        /// </summary>
        private void SortSinglesMainDraw(string column, Func<AcceptanceDetails, IComparable> key)
        {
            if (_singlesMainDraw == null)
                return;

            // Trace: after Rank ascending, a Rank tap gives descending and another Rank tap gives
            // ascending again. A Name tap after that gives ascending, because the column changed.
            _singlesSortedDescending = _singlesSortedBy == column && !_singlesSortedDescending;
            _singlesSortedBy = column;
            // Every sort starts from _singlesMainDraw, which sorting never replaces. OrderBy is
            // stable, so rows with equal keys keep their split order.
            var sorted = _singlesSortedDescending ? _singlesMainDraw.OrderByDescending(key) : _singlesMainDraw.OrderBy(key);
            SinglesTabSection.QuatezoMainDrawSinglesAcceptanceList = new ObservableRangeCollection<AcceptanceDetails>(sorted);
        }

        /// <summary>
        /// The on-site events and the cup documents open their link outside the app.
        /// </summary>
        private async void OnEventLinkTapped(object sender, EventArgs e)
        {
            var context = (sender as BindableObject)?.BindingContext;
            // The tapped view's BindingContext supplies the link: an on-site event is checked
            // first, then a cup document. Any other context, or an empty link, does nothing.
            var link = (context as DoublesOnSiteEvent)?.EventLink ?? (context as QUATEZOCupDocument)?.EventLink;
            if (!string.IsNullOrEmpty(link))
                await LaunchExternalSite(link);
        }

        /// <summary>
        /// The original cut-off is a ranking: rows ranked within it form the main draw and the row
        /// at the cut-off carries the cut line; the rest are the alternates, numbered from 1.
        /// </summary>
        private static (List<AcceptanceDetails>, List<AcceptanceDetails>) SplitAtCutOff(List<AcceptanceDetails> list, Func<AcceptanceDetails, string> rankOf, int cutOff, Action<AcceptanceDetails, bool> setCutLine)
        {
            // A rank that is missing or not a whole number becomes int.MaxValue, so that row is an
            // alternate unless the cut-off itself is int.MaxValue.
            int Rank(AcceptanceDetails a) => int.TryParse(rankOf(a), out var rank) ? rank : int.MaxValue;
            // Rows are put in Position order first, so both lists and the alternate numbers follow
            // Position. A null list gives two empty lists.
            var ordered = (list ?? new List<AcceptanceDetails>()).OrderBy(a => a.Position).ToList();
            // Example with cut-off 4 and rows ranked 1, 7, 4 and "" in Position order: the main
            // draw holds ranks 1 and 4, with the cut line on 4. The alternates are 7 and "",
            // numbered 1 and 2.
            var mainDraw = ordered.Where(a => Rank(a) <= cutOff).ToList();
            var alternates = ordered.Where(a => Rank(a) > cutOff).ToList();
            // Every main-draw row is set to true or false, so a flag left from an earlier load
            // does not remain. When no rank equals the cut-off, no row carries the cut line.
            mainDraw.ForEach(a => setCutLine(a, Rank(a) == cutOff));
            for (int i = 0; i < alternates.Count; i++)
                alternates[i].AlternateRowNumber = i + 1;
            return (mainDraw, alternates);
        }

        /// <summary>
        /// The placeholder the event filter shows until an event is chosen.
        /// </summary>
        private static QUATEZOCheckMenuItem SelectATournamentItem()
        {
            return new QUATEZOCheckMenuItem { Id = 0, Title = Localization.Resources.SelectATournament.ToUpper() };
        }

        private static ObservableRangeCollection<QUATEZOCheckMenuItem> ToFilterItems(List<Event> events)
        {
            // A null event list gives an empty filter. Each item takes the event's Id and year,
            // with its display name as the title.
            return new ObservableRangeCollection<QUATEZOCheckMenuItem>((events ?? new List<Event>()).Select(ev => new QUATEZOCheckMenuItem
            {
                Id = ev.EventId,
                EventYear = ev.EventYear,
                Title = ev.EventDisplayName
            }));
        }
    }
}
