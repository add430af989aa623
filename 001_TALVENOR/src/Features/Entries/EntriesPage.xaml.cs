/*
 * Runs a four-section entries screen (header menu ids 1 to 4) where the player reviews entries
 * fetched from IEntryService, edits them and sends the changed ones to EntryConfirmPage.
 * OnAppearing picks a header item and calls LoadData. LoadData goes through OnFilterMenuChanged,
 * which loads deadline dates or tournaments, builds the section's filter items and fetches the
 * entries for the selected deadline. Deadline dates, events and their filter items are cached per
 * MatchType for the page's life, and _currentMenu tells every handler which section it acts on. A
 * partner search keeps the edited entry in _currentEntry, which also tells LoadData to skip its
 * reload when the page reappears.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Entries.Models;
using TALVENOR.Features.Entries.Templates;
using TALVENOR.Features.Players;
using TALVENOR.Features.Validations;
using TALVENOR.Framework.Navigation;
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Templates.NavBars;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter.Crashes;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Features.Common;

namespace TALVENOR.Features.Entries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntriesPage : ContentBasePage
    {
        /// <summary>
        /// Deep copies of the tour-group entries as last loaded, one list per section. Submit
        /// compares the edited entries with these to keep only the changed ones. Each list is
        /// cleared and refilled when its group loads, and is left as it was when a load returns no
        /// groups.
        /// </summary>
        private List<EntryDetail> _entrySinglesQUATEZOEventsDetailsOriginal { get; set; }
        private List<EntryDetail> _entryDoublesQUATEZOEventsDetailsOriginal { get; set; }
        private List<EntryDetail> _entryDoublesOnSiteQUATEZOEventsDetailsOriginal { get; set; }

        /// <summary>
        /// Originals for the qualifying and challenger lists. They are filled from every group
        /// whose name is not the tour group's. If a response holds several such groups, each one
        /// clears and refills the list, so the last group processed is what remains.
        /// </summary>
        private List<EntryDetail> _entrySinglesQUATEZOQualifyChallengerEventsDetailsOriginal { get; set; }
        private List<EntryDetail> _entryDoublesQUATEZOQualifyChallengerEventsDetailsOriginal { get; set; }
        private List<EntryDetail> _entryDoublesOnSiteQUATEZOQualifyChallengerEventsDetailsOriginal { get; set; }

        /// <summary>
        /// Resolved once in the constructor and used for every fetch on this page.
        /// </summary>
        private IEntryService _entryService { get; set; }

        /// <summary>
        /// The entry whose partner is being searched. It is set by the partner handlers and read by
        /// OnPartnerSelected. While it is non-null, LoadData skips reloading so that the edits
        /// survive the trip to the search page.
        /// </summary>
        private EntryDetail _currentEntry { get; set; }

        /// <summary>
        /// Deadline dates that currently back the filter. A deadline filter item's Id is its
        /// position in this list, so this list must be replaced whenever the item list is rebuilt
        /// or swapped.
        /// </summary>
        private List<DateTime> _deadlineDates { get; set; }

        private QUATEZOCheckMenuItem _doublesOnSiteFilterSelectedItem { get; set; }

        /// <summary>
        /// Tournaments that back the filter while it is on the tournament tab (TabIndex 1). A
        /// tournament filter item's Id indexes this list, and that tournament's SglEntryDeadline or
        /// DblEntryDeadline becomes the date whose entries are loaded.
        /// </summary>
        private List<EntryEvent> _tournamentsList { get; set; }

        private string _quatezoDoublesOnSiteQualifyChallengerTournamentsCountMsg { get; set; }

        /// <summary>
        /// Built by SetEntryEventItems as two items with ids 0 and 1, titled from the entered and
        /// not-entered resource texts.
        /// </summary>
        private ObservableRangeCollection<QUATEZOCheckMenuItem> _quatezoEntryStatusItems { get; set; }


        private ObservableRangeCollection<QUATEZOCheckMenuItem> _quatezoDoublesOnSiteFilterEventsItems { get; set; }

        /// <summary>
        /// Caches keyed by match type. A key is added only when absent and is kept for the life of
        /// the page. Section 3 (doubles on site) loads its dates with MatchType.Doubles, so it
        /// shares the Doubles entry with section 2.
        /// </summary>
        private Dictionary<MatchType, List<DateTime>> _allDeadLineDates;
        private Dictionary<MatchType, List<EntryEvent>> _allEvents;

        /// <summary>
        /// Filter item lists cached per match type. OnDeadlineDate_Tapped and
        /// OnTournamentName_Tapped use them to swap the filter list without refetching, and
        /// FilterItemSelectedTapped clears the IsSelected marks on them.
        /// </summary>
        private Dictionary<MatchType, ObservableRangeCollection<QUATEZOCheckMenuItem>> _allDeadLineDatesItemSource;
        private Dictionary<MatchType, ObservableRangeCollection<QUATEZOCheckMenuItem>> _allEventsItemSource;

        /// <summary>
        /// Singles for header ids 0 and 1 and Doubles for any other id. InitMenuNavigationBar and
        /// OnFilterMenuChanged recompute it, and the deadline and tournament tab handlers read it
        /// to choose the section and cache key.
        /// </summary>
        private MatchType matchType { get; set; }

        /// <summary>
        /// Holds the deadline passed in by the caller, later overwritten with the date picked in
        /// OnDeadlineDateFilterControlSelectedCommandAsync. LoadData reads it as text: either the
        /// word UnitedCup, or values joined by '%' whose first part is parsed as a date.
        /// </summary>
        private object _deadlineDate { get; set; }

        private FilterTextHeaderControl _navFilterControl { get; set; }

        /// <summary>
        /// True when the page was opened with tabSlot 0. It lets
        /// SetDeadlineDateFilterControlSourceAsync auto-load singles entries for the first date
        /// even when a deadline value is present.
        /// </summary>
        private bool _isNavigatedFromMenu;

        /// <summary>
        /// Header menu id of the visible section: 1 singles, 2 doubles, 3 doubles on site, 4 the
        /// cup section (audited as UnitedCup). It is 0 only when the page is opened with tabSlot 0
        /// and no section has loaded yet.
        /// </summary>
        private int _currentMenu = 1;

        /// <summary>
        /// tabSlot 0 means the page was opened from the menu. Any other value is the header id to
        /// preselect, which OnAppearing turns into ItemsSource[tabSlot - 1].
        /// </summary>
        public EntriesPage(object deadlineDate, int tabSlot=0)
        {
            _isNavigatedFromMenu = tabSlot == 0 ? true : false;
            _deadlineDate = deadlineDate;
            _currentMenu = tabSlot;
            
            // Must run before anything below, because activityStatusGrid, the tab sections and the
            // shell header template are created by the XAML.
            InitializeComponent();

            activityStatusGrid.Message = string.Empty;
            activityStatusGrid.ShowMessage = false;

            _entrySinglesQUATEZOEventsDetailsOriginal = new List<EntryDetail>();

            _entryDoublesQUATEZOEventsDetailsOriginal = new List<EntryDetail>();

            _entryDoublesOnSiteQUATEZOEventsDetailsOriginal = new List<EntryDetail>();

            _entrySinglesQUATEZOQualifyChallengerEventsDetailsOriginal = new List<EntryDetail>();
            _entryDoublesQUATEZOQualifyChallengerEventsDetailsOriginal = new List<EntryDetail>();
            _entryDoublesOnSiteQUATEZOQualifyChallengerEventsDetailsOriginal = new List<EntryDetail>();

            // Resolved once, so every load on this page goes through the same service instance.
            _entryService = ServiceLocator.Instance.Resolve<IEntryService>();

            _allDeadLineDates = new Dictionary<MatchType, List<DateTime>>();
            _allEvents = new Dictionary<MatchType, List<EntryEvent>>();
            _allDeadLineDatesItemSource = new Dictionary<MatchType, ObservableRangeCollection<QUATEZOCheckMenuItem>>();
            _allEventsItemSource = new Dictionary<MatchType, ObservableRangeCollection<QUATEZOCheckMenuItem>>();
            // The grid starts busy, and LoadData clears the busy state when the first load
            // finishes.
            activityStatusGrid.IsBusy = true;
            // Retry reloads the whole current header section through OnFilterMenuChanged, not just
            // the entry list that failed.
            activityStatusGrid.RetryTapped += ActivityStatusGrid_RetryTapped;

            // Replaces the shell back button so its tap is routed through OnBackPress, using the
            // dark back-arrow icon from application resources.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () =>
                {
                    await OnBackPress();
                }),
            });

            // Needs the header template that InitializeComponent built. It also fills the header's
            // ItemsSource, which OnAppearing indexes on first display.
            InitMenuNavigationBar();
        }

        /// <summary>
        /// Runs on first display and on every return, for example from PlayerSearchPage or
        /// EntryConfirmPage. If a header item is already selected, that section is reloaded by its
        /// id. On first display, the item for the requested tab is selected first, or the first
        /// item when tabSlot was 0.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (_navFilterControl.SelectedItem != null)
            {
                // Keeps _currentMenu in step with the header, because the section handlers all
                // switch on it.
                _currentMenu = _navFilterControl.SelectedItem.Id;
                await LoadData(_deadlineDate, _navFilterControl.SelectedItem.Id);
            }
            else
            {
                if (_currentMenu != 0)
                {
                    // The index is one less than the menu id. For example, tabSlot 3 selects
                    // ItemsSource[2] and LoadData receives that item's Id.
                    _navFilterControl.SelectedItem = _navFilterControl.ItemsSource[_currentMenu - 1];
                }                    
                else
                {
                    // Opened from the menu, so the first header item is used and its Id is passed
                    // to LoadData.
                    _navFilterControl.SelectedItem = _navFilterControl.ItemsSource.FirstOrDefault();
                }

                await LoadData(_deadlineDate, _navFilterControl.SelectedItem.Id);
            }
        }

        /// <summary>
        /// Defers to the base page. The constructor's back button command reaches the base
        /// behaviour through here.
        /// </summary>
        public override Task OnBackPress()
        {
            return base.OnBackPress();
        }

        /// <summary>
        /// Handles a header selection. It shows the busy state, copies the selected title into
        /// FilterValue so the header text follows the choice, and reloads the section by its id.
        /// Busy is cleared only after OnFilterMenuChanged has finished.
        /// </summary>
        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            activityStatusGrid.IsBusy = true;
            activityStatusGrid.ShowMessage = false;
            // The sender is the header control itself, so the field is refreshed from it before
            // its SelectedItem is read.
            _navFilterControl = sender as FilterTextHeaderControl;
            _navFilterControl.FilterValue = _navFilterControl.SelectedItem.Title;
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);           
            activityStatusGrid.IsBusy = false;

        }

        public void InitMenuNavigationBar()
        {
            // Finds the header filter control by name inside the shell header template. Every
            // other method on this page uses it through _navFilterControl.
            _navFilterControl = this.ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            // Converts the screen height to device-independent units before subtracting a platform
            // margin. For example, a screen 2400 pixels high at density 3 gives 800 units; Android
            // subtracts 165, giving ListHeight 635, and other platforms subtract 105, giving 695.
            var dpHeight = mainDisplayInfo.Height / mainDisplayInfo.Density;
            var extraSpace = Xamarin.Forms.Device.RuntimePlatform == "Android" ? 165 : 105;
            _navFilterControl.ListHeight = (int)dpHeight - extraSpace;
            _navFilterControl.FilterHeaderTitle = TALVENOR.Features.Localization.Resources.EntriesTitle.ToUpper();           
            _navFilterControl.BorderColor = Color.Gray;
            _navFilterControl.ItemsSource = QUATEZOMenuGenerator.GetAcceptanceNavigationMenu();
            // Only the header text is set here; SelectedItem is left for OnAppearing. FilterValue
            // shows item 0's title for tabSlot 0 or 1, and item 1's title for any other tab.
            matchType = _currentMenu == 0 || _currentMenu == 1 ? MatchType.Singles : MatchType.Doubles;
            _navFilterControl.FilterValue = matchType.Equals(MatchType.Singles) ? _navFilterControl.ItemsSource[0].Title : _navFilterControl.ItemsSource[1].Title;
            // Subscribed once, here. The handler reloads the section whenever the player picks
            // another header item.
            _navFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;            
        }
        /// <summary>
        /// Retry hides the message and reloads the current section by the header's selected id. The
        /// busy state is not set here.
        /// </summary>
        private async void ActivityStatusGrid_RetryTapped(object sender, EventArgs e)
        {           
            activityStatusGrid.ShowMessage = false;
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
        }

        /// <summary>
        /// Chooses the section and starting deadline from the values passed in. With no deadline
        /// text it opens singles (id 1). Text equal to UnitedCup, ignoring case, opens the cup
        /// section (id 4). Any other text opens section tabSlot, or 1 when tabSlot is 0. It then
        /// parses the part before the first '%' as a date, selects the matching filter item and
        /// loads the entries for it.
        /// </summary>
        private async Task LoadData(object deadlineDate, int tabSlot)
        {
            // A non-null _currentEntry means the page is reappearing after the partner search
            // page, so data is not reloaded; reloading would replace the entries the player is
            // editing, and only the page-load audit is sent. It is cleared then, so the next
            // appearance reloads.
            if (_currentEntry == null)
            {
                // Rebuilds the entered and not-entered status items on every full load.
                SetEntryEventItems();

                if (!string.IsNullOrEmpty(deadlineDate?.ToString()))
                {
                    if( string.Compare(deadlineDate.ToString(), "UnitedCup", ignoreCase:true)==0)
                    {
                        await OnFilterMenuChanged(4);                        
                    }
                    else
                    {
                        var filterMatchType = MatchType.Singles;
                        if (tabSlot > 0)
                        {
                            // The enum value is tabSlot minus one, so this depends on MatchType's
                            // numbering following the header ids. GetFilterSelectedItemByDate uses
                            // the singles item list only for MatchType.Singles and the doubles
                            // list for every other value.
                            filterMatchType = (MatchType)(tabSlot - 1);
                            await OnFilterMenuChanged(tabSlot);
                        }
                        else
                        {
                            await OnFilterMenuChanged(1);
                        }
                        if (!string.IsNullOrEmpty(deadlineDate.ToString()))
                        {
                            // Only the first '%'-separated part is used. DateTime.Parse reads it
                            // with the current culture.
                            var events = deadlineDate.ToString().Split('%');
                            // All three sections receive the same parsed date, whichever section
                            // is shown.
                            SinglesTabSection.SinglesDeadlineDate = DoublesTabSection.DoublesDeadlineDate = DoublesOnsiteTabSection.DoublesOnSiteDeadlineDate = DateTime.Parse(events.First());
                            SinglesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + SinglesTabSection.SinglesDeadlineDate.ToString("dd MMM yyyy");
                            // Looks up the filter item whose title equals the date as upper-cased
                            // dd MMM yyyy, the same format SetDeadlineDateFilterControlSourceAsync
                            // uses. The result is null if the date is not among the loaded
                            // deadlines. Singles and doubles are given the same item.
                            SinglesTabSection.SinglesFilterSelectedItem = DoublesTabSection.DoublesFilterSelectedItem = GetFilterSelectedItemByDate(SinglesTabSection.SinglesDeadlineDate, filterMatchType);
                            // Loads the entries for the passed deadline.
                            // SetDeadlineDateFilterControlSourceAsync skipped the singles
                            // auto-load in this case, so this is the singles load.
                            await OnDeadlineDateFilterControlSelectedCommandAsync(SinglesTabSection.SinglesFilterSelectedItem);
                        }                        
                    }                    
                }
                else
                {
                    await OnFilterMenuChanged(1);
                }
            }
            else
            {
                _currentEntry = null;
                // Builds the audit path from the section id: 1 Singles, 2 Doubles, 3
                // DoublesOnSite, 4 UnitedCup, and empty for any other id.
                var pageSectionTitle = _currentMenu == 1 ? nameof(MatchType.Singles) : _currentMenu == 2 ? nameof(MatchType.Doubles) : _currentMenu == 3 ? "DoublesOnSite" : _currentMenu == 4 ? "UnitedCup" : "";
                await PZTelemetryService.SendAuditInfo($"Entries/{pageSectionTitle}", ActionType.PageLoad, LogType.Message);
            }

            // Clears the busy state that the constructor set, on both the reload path and the skip
            // path.
            activityStatusGrid.IsBusy = false;

            PZTelemetryService.SetName("Entries", "Entries");
        }

        /// <summary>
        /// Loads entries for one filter item of the current header section. On the tournament tab
        /// (TabIndex 1), the item's Id indexes _tournamentsList and that tournament's entry
        /// deadline is used. If that deadline is null, the current America/New_York time is used
        /// instead. On the deadline tab, the Id indexes _deadlineDates. Section 3 ignores the item
        /// and loads doubles on-site entries. Exceptions end the method with no message shown.
        /// </summary>
        private async Task OnDeadlineDateFilterControlSelectedCommandAsync(QUATEZOCheckMenuItem selectedItem)
        {
            try
            {
                activityStatusGrid.ShowMessage = false;
                SinglesTabSection.IsEntryDataVisible = true;
                DoublesTabSection.IsEntryDataVisible = true;
                switch (_navFilterControl.SelectedItem.Id)
                {
                    case 1:
                        if (SinglesTabSection.filterControl.TabIndex == 1)
                        {
                            // For example, item Id 2 picks the third tournament. If its
                            // SglEntryDeadline is null, the current New York time becomes both
                            // _deadlineDate and the date loaded.
                            _deadlineDate = SinglesTabSection.SinglesDeadlineDate = _tournamentsList?.ElementAt(selectedItem.Id).SglEntryDeadline ?? TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
                            SinglesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + SinglesTabSection.SinglesDeadlineDate.ToString("dd MMM yyyy");
                        }
                        else
                        {
                            _deadlineDate = SinglesTabSection.SinglesDeadlineDate = _deadlineDates.ElementAt(selectedItem.Id);
                            SinglesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + SinglesTabSection.SinglesDeadlineDate.ToString("dd MMM yyyy");
                        }

                        // Stored after the date is resolved, so the section shows the item whose
                        // date is being loaded.
                        SinglesTabSection.SinglesFilterSelectedItem = selectedItem;
                        await GetSinglesEntryListAsync(MatchType.Singles, SinglesTabSection.SinglesDeadlineDate);
                        break;

                    case 2:
                        if (DoublesTabSection.filterControl.TabIndex == 1)
                        {
                            _deadlineDate = DoublesTabSection.DoublesDeadlineDate = _tournamentsList.ElementAt(selectedItem.Id).DblEntryDeadline ?? TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
                            DoublesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + DoublesTabSection.DoublesDeadlineDate.ToString("dd MMM yyyy");
                        }
                        else
                        {
                            _deadlineDate = DoublesTabSection.DoublesDeadlineDate = _deadlineDates.ElementAt(selectedItem.Id);
                            DoublesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + DoublesTabSection.DoublesDeadlineDate.ToString("dd MMM yyyy");
                        }

                        DoublesTabSection.DoublesFilterSelectedItem = selectedItem;
                        await GetDoublesEntryListAsync(MatchType.Doubles, DoublesTabSection.DoublesDeadlineDate);
                        break;

                    // Section 3 has no date filter of its own; its deadline comes from the on-site
                    // description response.
                    case 3:
                        await GetDoublesOnSiteEntryListAsync();
                        break;
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        private QUATEZOCheckMenuItem GetFilterSelectedItemByDate(DateTime date, MatchType matchType)
        {
            // Titles are compared as upper-cased dd MMM yyyy text in the current culture, matching
            // how the items were built. The singles list is searched only for Singles and the
            // doubles list for every other match type.
            return matchType == MatchType.Singles ?
                    SinglesTabSection.QuatezoSinglesFilterEventsItems.FirstOrDefault(w => w.Title == date.ToString("dd MMM yyyy").ToUpper()) :
                    DoublesTabSection.QuatezoDoublesFilterEventsItems.FirstOrDefault(w => w.Title == date.ToString("dd MMM yyyy").ToUpper());
        }
        
        private void SetEntryEventItems()
        {
            // Ids 0 and 1 mirror the status picker, where Id 0 means entered.
            _quatezoEntryStatusItems = new ObservableRangeCollection<QUATEZOCheckMenuItem> {
            new QUATEZOCheckMenuItem {Id = 0, Title=TALVENOR.Features.Localization.Resources.EnteredStatusText},
            new QUATEZOCheckMenuItem {Id = 1, Title=TALVENOR.Features.Localization.Resources.NotEnteredStatusText}
            };           
        }

        /// <summary>
        /// Switches to header section currentMenu. It records the id, recomputes matchType, loads
        /// the section's dates or cup data, then shows only that section and sends a page-load
        /// audit. Sections are hidden before the load so no old section stays visible while it
        /// runs. An id outside 1 to 4 leaves every section hidden and loads nothing.
        /// </summary>
        private async Task OnFilterMenuChanged(int currentMenu)
        {
            activityStatusGrid.ShowMessage = false;
            HideAllSections();
            _currentMenu = currentMenu;
            // Computed before the load because GetEntryDatesAsync and the filter builders read
            // _currentMenu, and the tab handlers read matchType.
            matchType = _currentMenu == 0 || _currentMenu == 1 ? MatchType.Singles : MatchType.Doubles;

            switch (currentMenu)
            {
                case 1:
                    await GetEntryDatesAsync(MatchType.Singles);
                    // Hidden again just before the one section is shown, so exactly one section is
                    // visible after the switch.
                    HideAllSections();
                    SinglesTabSection.IsVisible = true;
                    PZTelemetryService.SetName("Entries", "Singles");
                    await PZTelemetryService.SendAuditInfo($"Entries/{nameof(MatchType.Singles)}", ActionType.PageLoad, LogType.Message);
                    break;
                case 2:
                    await GetEntryDatesAsync(MatchType.Doubles);
                    HideAllSections();
                    DoublesTabSection.IsVisible = true;
                    PZTelemetryService.SetName("Entries", "Doubles");
                    await PZTelemetryService.SendAuditInfo($"Entries/{nameof(MatchType.Doubles)}", ActionType.PageLoad, LogType.Message);
                    break;
                case 3:
                    // Doubles on site reuses the Doubles deadline cache. With _currentMenu 3, the
                    // date list only triggers GetDoublesOnSiteEntryListAsync, which takes its
                    // deadline from the on-site description.
                    await GetEntryDatesAsync(MatchType.Doubles);
                    HideAllSections();
                    DoublesOnsiteTabSection.IsVisible = true;
                    PZTelemetryService.SetName("Entries", "DoublesOnSite");
                    await PZTelemetryService.SendAuditInfo($"Entries/DoublesOnSite", ActionType.PageLoad, LogType.Message);
                    break;
                case 4:
                    // The cup section has no date list; its availability comes from the configured
                    // start and deadline in App.CurrentSettings.
                    await GetEntryQUATEZOCupAsync();
                    HideAllSections();
                    QUATEZOCupTabSection.IsVisible = true;
                    PZTelemetryService.SetName("Entries", "UnitedCup");
                    await PZTelemetryService.SendAuditInfo($"Entries/UnitedCup", ActionType.PageLoad, LogType.Message);
                    break;
            }
        }

        /// <summary>
        /// Hides all four sections. OnFilterMenuChanged then makes exactly one of them visible
        /// again.
        /// </summary>
        private void HideAllSections()
        {
            SinglesTabSection.IsVisible = false;
            DoublesTabSection.IsVisible = false;
            DoublesOnsiteTabSection.IsVisible = false;
            QUATEZOCupTabSection.IsVisible = false;
        }

        /// <summary>
        /// Loads deadline dates for a match type once per page, then feeds the current section's
        /// filter. The deadline tab (TabIndex 0) gets the dates and the tournament tab (TabIndex 1)
        /// gets the events. A null service response shows the no-entries message without retry and
        /// caches nothing, so the next call fetches again. An exception shows the error with a
        /// retry button.
        /// </summary>
        private async Task GetEntryDatesAsync(MatchType matchType)
        {
            try
            {
                // Checking the key first means the service is called only once per match type.
                // Sections 2 and 3 share the Doubles dates.
                if (!_allDeadLineDates.ContainsKey(matchType))
                {
                    var entryDeadlineDates = await _entryService.GetEntryDeadlineDatesAsync(App.UserSession.PlayerId, matchType);
                    if (entryDeadlineDates != null)
                    {
                        // Both sections' controls are shown, even though only the current section
                        // is filled below.
                        SinglesTabSection.ShowControl = DoublesTabSection.ShowControl = true;
                        activityStatusGrid.ShowMessage = false;
                        activityStatusGrid.IsTryAgainButtonVisible = false;
                        // The data is cached as returned. An empty list sends
                        // SetDeadlineDateFilterControlSourceAsync to its no-entries branch.
                        _allDeadLineDates.Add(matchType, entryDeadlineDates.Data);

                        if (_currentMenu == 1)
                        {
                            if (SinglesTabSection.filterControl.TabIndex == 0)
                                await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                            else if (SinglesTabSection.filterControl.TabIndex == 1)
                                SetTournamentFilterControlSource(_allEvents[matchType]);
                        }
                        else if (_currentMenu == 2)
                        {
                            if (DoublesTabSection.filterControl.TabIndex == 0)
                                await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                            else if (DoublesTabSection.filterControl.TabIndex == 1)
                                SetTournamentFilterControlSource(_allEvents[matchType]);
                        }
                        else
                        {
                            // Section 3, and any id other than 1 or 2, always goes through the
                            // deadline list. For section 3 the list only triggers the on-site
                            // load.
                            await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                        }
                    }
                    else
                    {
                        // The service had no date response. This shows the no-entries message
                        // rather than an error, so no retry button is offered.
                        activityStatusGrid.ShowMessage = true;
                        SinglesTabSection.ShowControl = DoublesTabSection.ShowControl = false;
                        activityStatusGrid.IsTryAgainButtonVisible = false;
                        activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                        activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                    }
                }
                else
                {
                    if (_currentMenu == 1)
                    {
                        if (SinglesTabSection.filterControl.TabIndex == 0)
                            await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                        else if (SinglesTabSection.filterControl.TabIndex == 1)
                        {
                            // Once the dates are cached, the tournament tab fetches its events on
                            // first use and reuses the cache afterwards.
                            if (!_allEvents.ContainsKey(matchType))
                                await GetEntryTournamentsAsync(matchType);
                            else
                                SetTournamentFilterControlSource(_allEvents[matchType]);
                        }
                    }
                    else if (_currentMenu == 2)
                    {
                        if (DoublesTabSection.filterControl.TabIndex == 0)
                            await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                        else if (DoublesTabSection.filterControl.TabIndex == 1)
                        {
                            if (!_allEvents.ContainsKey(matchType))
                                await GetEntryTournamentsAsync(matchType);
                            else
                                SetTournamentFilterControlSource(_allEvents[matchType]);
                        }
                    }
                    else
                    {
                        // Section 3 reuses the cached Doubles dates; the call leads to a fresh
                        // on-site entries load.
                        await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure both sections hide their entry data and controls, and the grid offers
                // retry, which reruns OnFilterMenuChanged for the current section.
                SinglesTabSection.IsEntryDataVisible = false;
                DoublesTabSection.IsEntryDataVisible = false;
                SinglesTabSection.ShowControl = DoublesTabSection.ShowControl = false;
                activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.ErrorMessage;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
        }

        /// <summary>
        /// Shows the cup section only while the current time lies strictly between the configured
        /// start, converted to local time, and the deadline. Inside that window the entry is
        /// fetched once and kept in the section's DataSource, and later calls reuse it. Outside the
        /// window, or when the service returns no data, the no-entries message is shown. This
        /// method manages its own busy state.
        /// </summary>
        private async Task GetEntryQUATEZOCupAsync()
        {
            activityStatusGrid.IsBusy = true;
            try
            {
                DateTime quatezoCupStartTimeDate = App.CurrentSettings.QUATEZOCupStartDate;
                DateTime quatezoCupDeadlineTimeDate = App.CurrentSettings.QUATEZOCupDeadlineDate;
                DateTime currentTimeDate = DateTime.Now;

                // Ticks are compared directly, so DateTime.Kind plays no part in the comparison.
                // The start is moved to local time first, and the deadline's ticks are used as
                // stored.
                if (quatezoCupStartTimeDate.ToLocalTime().Ticks < currentTimeDate.Ticks && currentTimeDate.Ticks < quatezoCupDeadlineTimeDate.Ticks)
                {
                    // A loaded DataSource is reused, which keeps the player's unsaved registration
                    // choice. Cancel for section 4 also comes here and so leaves that choice in
                    // place.
                    if (QUATEZOCupTabSection.DataSource == null)
                    {
                        // Fetched for the signed-in player, whose id comes from App.UserSession.
                        var inforQuatezoCup = await _entryService.GetEntryQUATEZOCupAsync(App.UserSession.PlayerId);
                        if (inforQuatezoCup?.Data != null)
                        {
                            QUATEZOCupTabSection.DataSource = inforQuatezoCup.Data;
                            QUATEZOCupTabSection.IsQUATEZOCupAvailable = true;
                            activityStatusGrid.ShowMessage = false;
                            activityStatusGrid.IsTryAgainButtonVisible = false;
                        }
                        else
                        {
                            // A response without data is treated as no entry available, not as an
                            // error, so retry stays hidden.
                            QUATEZOCupTabSection.IsQUATEZOCupAvailable = false;
                            activityStatusGrid.ShowMessage = true;
                            activityStatusGrid.IsTryAgainButtonVisible = false;
                            activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                            activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                        }
                    }
                    else
                    {
                        QUATEZOCupTabSection.IsQUATEZOCupAvailable = true;
                    }
                }
                else
                {                    
                    // Outside the entry window nothing is fetched; any DataSource loaded earlier
                    // stays in the section but is marked unavailable.
                    QUATEZOCupTabSection.IsQUATEZOCupAvailable = false;
                    activityStatusGrid.IsTryAgainButtonVisible = false;
                    activityStatusGrid.ShowMessage = true;
                    activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                    activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                }
            }
            catch (Exception ex)
            {
                // An exception marks the cup unavailable and offers retry, which reloads section 4
                // through OnFilterMenuChanged.
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                QUATEZOCupTabSection.IsQUATEZOCupAvailable = false;
                activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                // Runs on every path, so the busy state set at the start is always cleared.
                activityStatusGrid.IsBusy = false;
            }
        }

        /// <summary>
        /// Turns a date list into filter items and selects the first date in the current section.
        /// Each item's Id is its position in the list and its title is the date as upper-cased dd
        /// MMM yyyy. For example, three dates give items 0, 1 and 2, and item 0 is selected. An
        /// empty list clears both sections' filters and shows the no-entries message. Exceptions
        /// are swallowed without a message.
        /// </summary>
        private async Task SetDeadlineDateFilterControlSourceAsync(List<DateTime> deadlineDates)
        {
            try
            {
                ObservableRangeCollection<QUATEZOCheckMenuItem> QuatezoFilterEventsItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>();
                SinglesTabSection.IsEntryDataVisible = true;
                DoublesTabSection.IsEntryDataVisible = true;
                int IdCount;

                // Stored before the items are built, so the item Ids below index exactly this
                // list.
                _deadlineDates = deadlineDates;

                if (deadlineDates.Count > 0)
                {
                    IdCount = 0;
                    // IdCount is captured by the lambda and grows once per date, giving each item
                    // its position.
                    deadlineDates.ForEach((DateTime eventInfo) =>
                    {
                        var filterEventMenu = new QUATEZOCheckMenuItem { Id = IdCount, Title = eventInfo.ToString("dd MMM yyyy").ToUpper() };
                        QuatezoFilterEventsItems.Add(filterEventMenu);
                        IdCount++;
                    });

                    switch (_currentMenu)
                    {
                        // Only the first list built for Singles is cached. Later calls hand the
                        // section a fresh list that the cache does not hold, which is the one the
                        // section then shows.
                        case 1: if (!_allDeadLineDatesItemSource.ContainsKey(MatchType.Singles))
                                _allDeadLineDatesItemSource.Add(MatchType.Singles, QuatezoFilterEventsItems);

                            SinglesTabSection.QuatezoSinglesFilterEventsItems = QuatezoFilterEventsItems;
                            SinglesTabSection.SinglesFilterSelectedItem = SinglesTabSection.QuatezoSinglesFilterEventsItems.FirstOrDefault();
                            SinglesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.SelectDeadlineDateText.ToUpper();
                            SinglesTabSection.SinglesDeadlineDate = deadlineDates.FirstOrDefault();
                            SinglesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + SinglesTabSection.SinglesDeadlineDate.ToString("dd MMM yyyy");

                            // When a deadline was passed and the page was not opened from the
                            // menu, LoadData selects and loads that deadline after this returns.
                            // Skipping here avoids first loading the earliest date.
                            if (_isNavigatedFromMenu || string.IsNullOrEmpty(_deadlineDate?.ToString()))
                                await OnDeadlineDateFilterControlSelectedCommandAsync(SinglesTabSection.SinglesFilterSelectedItem);
                            break;
                        case 2: if (!_allDeadLineDatesItemSource.ContainsKey(MatchType.Doubles))
                                _allDeadLineDatesItemSource.Add(MatchType.Doubles, QuatezoFilterEventsItems);
                            DoublesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.SelectDeadlineDateText.ToUpper();
                            DoublesTabSection.QuatezoDoublesFilterEventsItems = QuatezoFilterEventsItems;
                            DoublesTabSection.DoublesFilterSelectedItem = DoublesTabSection.QuatezoDoublesFilterEventsItems.FirstOrDefault();
                            DoublesTabSection.DoublesDeadlineDate = deadlineDates.FirstOrDefault();
                            DoublesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + DoublesTabSection.DoublesDeadlineDate.ToString("dd MMM yyyy");
                            // Doubles always auto-loads its first date here; a passed deadline is
                            // then applied by LoadData as a second load.
                            await OnDeadlineDateFilterControlSelectedCommandAsync(DoublesTabSection.DoublesFilterSelectedItem);
                            break;
                        // Section 3 has no date filter, so an empty item is passed and the on-site
                        // load ignores it.
                        case 3: await OnDeadlineDateFilterControlSelectedCommandAsync(new QUATEZOCheckMenuItem()); break;
                    }
                }
                else
                {
                    // The empty branch clears both sections' filter lists and selections,
                    // including the on-site fields, whichever section is current.
                    SinglesTabSection.QuatezoSinglesFilterEventsItems = _quatezoDoublesOnSiteFilterEventsItems = DoublesTabSection.QuatezoDoublesFilterEventsItems = null;
                    _doublesOnSiteFilterSelectedItem = SinglesTabSection.SinglesFilterSelectedItem = DoublesTabSection.DoublesFilterSelectedItem = null;
                    // The dates fall back to the current local time so later date reads have a
                    // value; the entry data is hidden, so that date is not loaded.
                    SinglesTabSection.SinglesDeadlineDate = DoublesTabSection.DoublesDeadlineDate = DoublesOnsiteTabSection.DoublesOnSiteDeadlineDate = DateTime.Now;
                    SinglesTabSection.DeadlineDateMessage = string.Empty;
                    SinglesTabSection.IsEntryDataVisible = false;
                    DoublesTabSection.IsEntryDataVisible = false;
                    SinglesTabSection.ShowControl = DoublesTabSection.ShowControl = false;
                    activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                    activityStatusGrid.ShowMessage = true;
                    activityStatusGrid.MessageType = MessageTypes.InformationMsg;

                    // Section 3 still loads, because its deadline comes from the on-site
                    // description rather than from this list.
                    if (_currentMenu == 3)
                        await OnDeadlineDateFilterControlSelectedCommandAsync(new QUATEZOCheckMenuItem());
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads singles entries for one deadline and splits them by group name: the group named
        /// exactly "QUATEZO Tournaments", ignoring case, goes to the tour list and every other
        /// group to the qualifying and challenger list. Each loaded entry is deep-copied into the
        /// originals so a later submit can tell which entries changed.
        /// </summary>
        private async Task GetSinglesEntryListAsync(MatchType matchType, DateTime selectedDate)
        {
            // Sets busy on both the grid and the singles section; the finally block clears both.
            activityStatusGrid.IsBusy = SinglesTabSection.IsBusy = true;
            try
            {
                // The date is sent as yyyy-MM-dd, so any time of day in the deadline is not sent.
                var entriesDetail = await _entryService.GetEntriesAsync(App.UserSession.PlayerId, matchType, selectedDate.ToString("yyyy-MM-dd"));
                if (entriesDetail?.Data != null)
                {
                    // A non-null but empty group list falls to the else branch, which clears both
                    // lists and leaves the originals as they were.
                    if (entriesDetail.Data.Any())
                    {
                        foreach (var entryGroup in entriesDetail.Data)
                        {
                            if (string.Compare(entryGroup.Group, "QUATEZO Tournaments", ignoreCase: true) == 0)
                            {
                                foreach (var entryEvent in entryGroup.Entries)
                                {
                                    // Each entry gets its own choice list sized to its group. For
                                    // example, a group of 4 entries gives ids 0 to 4, where 0 is
                                    // the Select prompt and 1 to 4 are the ranked choices.
                                    entryEvent.ChoiceItems = PopulateChoiceItems(entryGroup.Entries.Count);
                                    entryEvent.IsTourEvent = true;
                                }

                                // Ordered by EventType descending, then by display name ascending.
                                SinglesTabSection.EntrySinglesQUATEZOEventsDetails = entryGroup.Entries.OrderByDescending(o => o.EventType).ThenBy(o => o.EventDisplayName).ToList();

                                SinglesTabSection.QUATEZOSinglesTournamentsCountMsg = $"{TALVENOR.Features.Localization.Resources.QuatezoTournamentsText.ToUpper()} ({SinglesTabSection.EntrySinglesQUATEZOEventsDetails.Count})";

                                // The originals hold the last load alone, so FilterOutUnchangedEntries
                                // compares with what the player now sees as saved.
                                _entrySinglesQUATEZOEventsDetailsOriginal.Clear();
                                foreach (var entry in SinglesTabSection.EntrySinglesQUATEZOEventsDetails)
                                {
                                    _entrySinglesQUATEZOEventsDetailsOriginal.Add(entry.DeepCopy());
                                }
                            }
                            else
                            {
                                foreach (var entryEvent in entryGroup.Entries)
                                {
                                    entryEvent.ChoiceItems = PopulateChoiceItems(entryGroup.Entries.Count);
                                    entryEvent.IsTourEvent = false;
                                }

                                // Events whose EventType is not CH come first, ordered like the
                                // tour group; CH events follow, ordered by name only. For example,
                                // types B, CH, A become B, A, then the CH events.
                                var qualifyingChallengerEvents = entryGroup.Entries.Where(w => w.EventType != "CH").OrderByDescending(o => o.EventType).ThenBy(o => o.EventDisplayName).ToList();
                                qualifyingChallengerEvents.AddRange(entryGroup.Entries.Where(w => w.EventType == "CH").OrderBy(o => o.EventDisplayName).ToList());

                                SinglesTabSection.EntrySinglesQUATEZOQualifyChallengerEventsDetails = qualifyingChallengerEvents;
                                SinglesTabSection.QUATEZOSinglesQualifyChallengerTournamentsCountMsg = $"{TALVENOR.Features.Localization.Resources.QuatezoQualifyinAndChallengerText.ToUpper()} ({SinglesTabSection.EntrySinglesQUATEZOQualifyChallengerEventsDetails.Count})";

                                // Refilled from the sorted list the section shows, so each
                                // original lines up with the entry on screen.
                                _entrySinglesQUATEZOQualifyChallengerEventsDetailsOriginal.Clear();
                                foreach (var entry in SinglesTabSection.EntrySinglesQUATEZOQualifyChallengerEventsDetails)
                                {
                                    _entrySinglesQUATEZOQualifyChallengerEventsDetailsOriginal.Add(entry.DeepCopy());
                                }
                            }
                        }
                        // Set after the loop, even when the response held only one of the two
                        // groups. The other group's list keeps whatever it showed before.
                        SinglesTabSection.ShowControl = true;
                    }
                    else
                    {
                        // An empty response clears the lists and count texts and shows the
                        // no-entries message as information, without retry.
                        SinglesTabSection.EntrySinglesQUATEZOEventsDetails = null;
                        SinglesTabSection.EntrySinglesQUATEZOQualifyChallengerEventsDetails = null;
                        SinglesTabSection.QUATEZOSinglesTournamentsCountMsg = string.Empty;
                        SinglesTabSection.QUATEZOSinglesQualifyChallengerTournamentsCountMsg = string.Empty;
                        SinglesTabSection.IsEntryDataVisible = false;
                        DoublesTabSection.IsEntryDataVisible = false;
                        activityStatusGrid.ShowMessage = true;
                        activityStatusGrid.IsTryAgainButtonVisible = false;
                        activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                        activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                    }
                }
                else
                {
                    SinglesTabSection.EntrySinglesQUATEZOEventsDetails = null;
                    SinglesTabSection.EntrySinglesQUATEZOQualifyChallengerEventsDetails = null;
                    SinglesTabSection.QUATEZOSinglesTournamentsCountMsg = string.Empty;
                    SinglesTabSection.QUATEZOSinglesQualifyChallengerTournamentsCountMsg = string.Empty;
                    SinglesTabSection.IsEntryDataVisible = false;
                    DoublesTabSection.IsEntryDataVisible = false;
                    activityStatusGrid.ShowMessage = true;
                    activityStatusGrid.IsTryAgainButtonVisible = false;
                    activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                    activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                }
            }
            catch (Exception ex)
            {
                SinglesTabSection.IsEntryDataVisible = false;
                DoublesTabSection.IsEntryDataVisible = false;
                SinglesTabSection.ShowControl = false;
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.ErrorMessage;
                activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                PZTelemetryService.TrackException(ex); 
            }
            finally
            {
                activityStatusGrid.IsBusy = SinglesTabSection.IsBusy = false;
            }
        }

        /// <summary>
        /// Builds the choice dropdown. Id 0 is the Select prompt, and ids 1 to numberOfItems carry
        /// the number followed by an ordinal label from resources. For example, with 12 items: 1, 2
        /// and 3 take the first, second and third labels; 4 to 10 take the fourth; 11 and 12 also
        /// take the fourth.
        /// </summary>
        private ObservableRangeCollection<QUATEZOCheckMenuItem> PopulateChoiceItems(int numberOfItems)
        {
            ObservableRangeCollection<QUATEZOCheckMenuItem> choiceItems = new ObservableRangeCollection<QUATEZOCheckMenuItem> {
            new QUATEZOCheckMenuItem {Id = 0, Title=TALVENOR.Features.Localization.Resources.EntriesSelectText}
            };

            // Runs from 1 to numberOfItems inclusive. With 0 entries only the Select item is
            // returned.
            for (int i = 1; i < numberOfItems + 1; i++)
            {
                // Checked before the last-digit rules, so 11, 12, 13, 111 and the like take the
                // fourth label instead of the first, second or third.
                if (i % 100 is 11 or 12 or 13)
                {
                    choiceItems.Add(new QUATEZOCheckMenuItem { Id = i, Title = i.ToString() + TALVENOR.Features.Localization.Resources.FourthChoiceLabel });
                }
                else if (i % 10 is 1)
                {
                    choiceItems.Add(new QUATEZOCheckMenuItem { Id = i, Title = i.ToString() + TALVENOR.Features.Localization.Resources.FirstChoiceLabel });
                }
                else if (i % 10 is 2)
                {
                    choiceItems.Add(new QUATEZOCheckMenuItem { Id = i, Title = i.ToString() + TALVENOR.Features.Localization.Resources.SecondChoiceLabel });
                }
                else if (i % 10 is 3)
                {
                    choiceItems.Add(new QUATEZOCheckMenuItem { Id = i, Title = i.ToString() + TALVENOR.Features.Localization.Resources.ThirdChoiceLabel });
                }
                else
                {
                    choiceItems.Add(new QUATEZOCheckMenuItem { Id = i, Title = i.ToString() + TALVENOR.Features.Localization.Resources.FourthChoiceLabel });
                }
            }

            return choiceItems;
        }

        /// <summary>
        /// Doubles counterpart of the singles load, with three differences. Only the grid shows
        /// busy. The qualifying and challenger events are sorted as one list by EventType
        /// descending, then name, with CH events not moved to the end. An empty or null response
        /// shows the no-entries text styled as an error, with the retry button.
        /// </summary>
        private async Task GetDoublesEntryListAsync(MatchType matchType, DateTime selectedDate)
        {
            activityStatusGrid.IsBusy = true;
            try
            {
                var entriesDetail = await _entryService.GetEntriesAsync(App.UserSession.PlayerId, matchType, selectedDate.ToString("yyyy-MM-dd"));
                if (entriesDetail?.Data != null)
                {
                    if (entriesDetail.Data.Any())
                    {
                        // The message is hidden as soon as data arrives, before the groups are
                        // processed.
                        activityStatusGrid.ShowMessage = false;
                        activityStatusGrid.IsTryAgainButtonVisible = false;
                        foreach (var entryGroup in entriesDetail.Data)
                        {
                            if (string.Compare(entryGroup.Group, "QUATEZO Tournaments", ignoreCase: true) == 0)
                            {
                                foreach (var entryEvent in entryGroup.Entries)
                                {
                                    // Each entry's choice list is sized to the number of entries
                                    // in its own group.
                                    entryEvent.ChoiceItems = PopulateChoiceItems(entryGroup.Entries.Count);
                                    entryEvent.IsTourEvent = true;
                                }

                                // Same order as singles: EventType descending, then display name.
                                DoublesTabSection.EntryDoublesQUATEZOEventsDetails = entryGroup.Entries.OrderByDescending(o => o.EventType).ThenBy(o => o.EventDisplayName).ToList();

                                DoublesTabSection.QUATEZODoublesTournamentsCountMsg = $"{TALVENOR.Features.Localization.Resources.QuatezoTournamentsText.ToUpper()} ({DoublesTabSection.EntryDoublesQUATEZOEventsDetails.Count})";

                                // As with singles, these originals hold the last load alone.
                                _entryDoublesQUATEZOEventsDetailsOriginal.Clear();
                                foreach (var entry in DoublesTabSection.EntryDoublesQUATEZOEventsDetails)
                                {
                                    _entryDoublesQUATEZOEventsDetailsOriginal.Add(entry.DeepCopy());
                                }
                            }
                            else
                            {
                                foreach (var entryEvent in entryGroup.Entries)
                                {
                                    entryEvent.ChoiceItems = PopulateChoiceItems(entryGroup.Entries.Count);
                                    entryEvent.IsTourEvent = false;
                                }

                                // Unlike singles and on-site, CH events are sorted together with
                                // the others here.
                                DoublesTabSection.EntryDoublesQUATEZOQualifyChallengerEventsDetails = entryGroup.Entries.OrderByDescending(o => o.EventType).ThenBy(o => o.EventDisplayName).ToList();

                                DoublesTabSection.QUATEZODoublesChallengerQualifyingTournamentsCountMsg = $"{TALVENOR.Features.Localization.Resources.QuatezoQualifyinAndChallengerText.ToUpper()} ({DoublesTabSection.EntryDoublesQUATEZOQualifyChallengerEventsDetails.Count})";

                                _entryDoublesQUATEZOQualifyChallengerEventsDetailsOriginal.Clear();
                                foreach (var entry in DoublesTabSection.EntryDoublesQUATEZOQualifyChallengerEventsDetails)
                                {
                                    _entryDoublesQUATEZOQualifyChallengerEventsDetailsOriginal.Add(entry.DeepCopy());
                                }
                            }
                        }
                        // Shown after all groups are processed; a group missing from the response
                        // leaves its list as it was.
                        DoublesTabSection.ShowControl = true;
                    }
                    else
                    {
                        // No groups: both lists and count texts are cleared. The message uses the
                        // no-entries text but the error style and retry button.
                        DoublesTabSection.EntryDoublesQUATEZOQualifyChallengerEventsDetails = null;
                        DoublesTabSection.EntryDoublesQUATEZOEventsDetails = null;
                        DoublesTabSection.QUATEZODoublesTournamentsCountMsg = string.Empty;
                        DoublesTabSection.QUATEZODoublesChallengerQualifyingTournamentsCountMsg = string.Empty;
                        SinglesTabSection.IsEntryDataVisible = false;
                        DoublesTabSection.IsEntryDataVisible = false;
                        activityStatusGrid.ShowMessage = true;
                        activityStatusGrid.IsTryAgainButtonVisible = true;
                        activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                        activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                    }
                }
                else
                {
                    DoublesTabSection.EntryDoublesQUATEZOQualifyChallengerEventsDetails = null;
                    DoublesTabSection.EntryDoublesQUATEZOEventsDetails = null;
                    DoublesTabSection.QUATEZODoublesTournamentsCountMsg = string.Empty;
                    DoublesTabSection.QUATEZODoublesChallengerQualifyingTournamentsCountMsg = string.Empty;
                    SinglesTabSection.IsEntryDataVisible = false;
                    DoublesTabSection.IsEntryDataVisible = false;
                    activityStatusGrid.ShowMessage = true;
                    activityStatusGrid.IsTryAgainButtonVisible = true;
                    activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                    activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                }
            }
            catch (Exception ex)
            {
                SinglesTabSection.IsEntryDataVisible = false;
                DoublesTabSection.IsEntryDataVisible = false;
                // Only the doubles control is hidden here; both sections' entry data is hidden.
                DoublesTabSection.ShowControl = false;
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.ErrorMessage;
                activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                activityStatusGrid.IsBusy = false;
            }
        }

        /// <summary>
        /// Loads doubles on-site entries in two steps. The description response supplies the
        /// deadline, from its first data item, and the HTML description. The deadline then selects
        /// the entries. Groups are split as for singles, with CH events last, and every entry is
        /// marked IsDoublesOnSiteEntry. Without a deadline, both lists are cleared and the
        /// no-entries message is shown only when the description text is empty as well.
        /// </summary>
        private async Task GetDoublesOnSiteEntryListAsync()
        {
            activityStatusGrid.IsBusy = true;
            try
            {
                activityStatusGrid.ShowMessage = false;
                activityStatusGrid.IsTryAgainButtonVisible = false;
                // Both messages are cleared before the first request, so a previous error does not
                // linger while loading.
                var doublesOnsiteDescription = await _entryService.GetDoublesOnsiteEntryDescriptionAsync();
                if (doublesOnsiteDescription != null)
                {
                    // Null when the data list is null or empty, because the null-conditional count
                    // check yields false in both cases.
                    DateTime? deadLineDate = doublesOnsiteDescription?.Data?.Count > 0 ? doublesOnsiteDescription.Data.First().OnsiteDoublesDeadlineDate : null;
                    if (deadLineDate != null)
                    {
                        // deadLineDate is known to be non-null here, so the DateTime.Now fallback
                        // is never reached.
                        DoublesOnsiteTabSection.DoublesOnSiteDeadlineDate = deadLineDate ?? DateTime.Now;
                        DoublesOnsiteTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + DoublesOnsiteTabSection.DoublesOnSiteDeadlineDate.ToString("dd MMM yyyy");

                        // The s format gives yyyy-MM-ddTHH:mm:ss, so unlike the other sections the
                        // time of day is sent too.
                        var entriesDetail = await _entryService.GetDoublesOnsiteEntriesAsync(App.UserSession.PlayerId, DoublesOnsiteTabSection.DoublesOnSiteDeadlineDate.ToString("s"));
                        if (entriesDetail != null)
                        {
                            if (entriesDetail.Data.Any())
                            {
                                foreach (var entryGroup in entriesDetail.Data)
                                {
                                    // Groups with no entries are skipped. IsDoublesOnsiteData
                                    // turns true only when some group has entries, and this loop
                                    // does not set it back to false.
                                    if (entryGroup?.Entries.Count > 0)
                                    {
                                        DoublesOnsiteTabSection.IsDoublesOnsiteData = true;
                                        // The tour group is matched by the exact name, ignoring
                                        // case. Every other group is treated as qualifying and
                                        // challenger.
                                        if (string.Compare(entryGroup.Group, "QUATEZO Tournaments", ignoreCase: true) == 0)
                                        {
                                            foreach (var entryEvent in entryGroup.Entries)
                                            {
                                                entryEvent.ChoiceItems = PopulateChoiceItems(entryGroup.Entries.Count);
                                                entryEvent.IsTourEvent = true;
                                                entryEvent.IsDoublesOnSiteEntry = true;
                                            }

                                            DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOEventsDetails = entryGroup.Entries.OrderByDescending(o => o.EventType).ThenBy(o => o.EventDisplayName).ToList();

                                            DoublesOnsiteTabSection.QUATEZODoublesOnSiteTournamentsCountMsg = $"{TALVENOR.Features.Localization.Resources.QuatezoTournamentsText.ToUpper()} ({DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOEventsDetails.Count})";

                                            _entryDoublesOnSiteQUATEZOEventsDetailsOriginal.Clear();
                                            foreach (var entry in DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOEventsDetails)
                                            {
                                                _entryDoublesOnSiteQUATEZOEventsDetailsOriginal.Add(entry.DeepCopy());
                                            }
                                        }
                                        else
                                        {
                                            foreach (var entryEvent in entryGroup.Entries)
                                            {
                                                entryEvent.ChoiceItems = PopulateChoiceItems(entryGroup.Entries.Count);
                                                entryEvent.IsTourEvent = false;
                                                entryEvent.IsDoublesOnSiteEntry = true;
                                            }

                                            // Same split as singles: events whose type is not CH
                                            // first, sorted by type descending then name, and CH
                                            // events after them sorted by name.
                                            var qualifyingChallengerEvents = entryGroup.Entries.Where(w => w.EventType != "CH").OrderByDescending(o => o.EventType).ThenBy(o => o.EventDisplayName).ToList();
                                            qualifyingChallengerEvents.AddRange(entryGroup.Entries.Where(w => w.EventType == "CH").OrderBy(o => o.EventDisplayName).ToList());

                                            DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOQualifyChallengerEventsDetails = qualifyingChallengerEvents;

                                            _quatezoDoublesOnSiteQualifyChallengerTournamentsCountMsg = $"{TALVENOR.Features.Localization.Resources.QuatezoQualifyinAndChallengerText.ToUpper()} ({DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOQualifyChallengerEventsDetails.Count})";

                                            _entryDoublesOnSiteQUATEZOQualifyChallengerEventsDetailsOriginal.Clear();
                                            foreach (var entry in DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOQualifyChallengerEventsDetails)
                                            {
                                                _entryDoublesOnSiteQUATEZOQualifyChallengerEventsDetailsOriginal.Add(entry.DeepCopy());
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Set only when a deadline exists. If Content is null, a null description
                        // string is passed to WebviewConfiguration.AlterDefaultStyle.
                        DoublesOnsiteTabSection.DoublesOnsiteDescriptionHtml =
                        new HtmlWebViewSource
                        {
                            Html = WebviewConfiguration.AlterDefaultStyle(doublesOnsiteDescription.Content?.OnsiteDoublesDescription)
                        };
                    }
                    else
                    {
                        // No on-site deadline, so the lists, count texts and data flag are cleared
                        // before deciding whether to show the message.
                        DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOEventsDetails = null;
                        DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOQualifyChallengerEventsDetails = null;
                        _quatezoDoublesOnSiteQualifyChallengerTournamentsCountMsg = string.Empty;
                        DoublesOnsiteTabSection.QUATEZODoublesOnSiteTournamentsCountMsg = string.Empty;
                        DoublesOnsiteTabSection.IsDoublesOnsiteData = false;
                        // The message appears only when there is no description text either.
                        if (doublesOnsiteDescription.Content == null || string.IsNullOrWhiteSpace(doublesOnsiteDescription.Content?.OnsiteDoublesDescription))
                        {
                            activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                            activityStatusGrid.ShowMessage = true;
                            activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                        }
                    }
                }
                else
                {
                    // A null description response shows the message and leaves the section's
                    // previous lists as they were.
                    activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                    activityStatusGrid.ShowMessage = true;
                    activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                }
            }
            catch (Exception ex)
            {
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                DoublesOnsiteTabSection.IsDoublesOnsiteData = false;
                activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                activityStatusGrid.IsBusy = false;
            }
        }

        /// <summary>
        /// Fetches a match type's tournaments once and feeds them to the filter. A null response
        /// caches nothing and shows the no-entries message with retry, yet still sets ShowControl
        /// on both sections. An exception hides the controls and shows the error with retry.
        /// </summary>
        private async Task GetEntryTournamentsAsync(MatchType matchType)
        {
            try
            {
                if (!_allEvents.ContainsKey(matchType))
                {
                    var entryEventsList = await _entryService.GetEntryEventsAsync(App.UserSession.PlayerId, matchType);
                    if (entryEventsList != null)
                    {
                        // Cached before the filter is built, so OnTournamentName_Tapped can read
                        // the same list back into _tournamentsList.
                        _allEvents.Add(matchType, entryEventsList.Data);
                        SetTournamentFilterControlSource(_allEvents[matchType]);
                        activityStatusGrid.ShowMessage = false;
                        activityStatusGrid.IsTryAgainButtonVisible = false;
                    }
                    else
                    {
                        SinglesTabSection.IsEntryDataVisible = false;
                        DoublesTabSection.IsEntryDataVisible = false;
                        activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryAvailableText;
                        activityStatusGrid.IsTryAgainButtonVisible = true;
                        activityStatusGrid.ShowMessage = true;
                        activityStatusGrid.MessageType = MessageTypes.InformationMsg;
                    }

                    // Runs for both the success and the null-response branch, but not when the key
                    // was already cached.
                    SinglesTabSection.ShowControl = DoublesTabSection.ShowControl = true;
                }
                else
                {
                    SetTournamentFilterControlSource(_allEvents[matchType]);
                }
            }
            catch (Exception ex)
            {
                SinglesTabSection.IsEntryDataVisible = false;
                DoublesTabSection.IsEntryDataVisible = false;
                SinglesTabSection.ShowControl = DoublesTabSection.ShowControl = false;
                activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.ErrorMessage;
                activityStatusGrid.IsTryAgainButtonVisible = true;
                activityStatusGrid.ShowMessage = true;
                activityStatusGrid.MessageType = MessageTypes.ErrorMsg;
                PZTelemetryService.TrackException(ex);
                
            }
        }

        /// <summary>
        /// Makes events the list that tournament item Ids index and builds one item per event,
        /// titled with its upper-cased display name, with Id equal to its position. For sections 1
        /// and 2, the deadline shown is the first event's singles or doubles entry deadline, or the
        /// current New York time when that is null. Unlike the deadline list, nothing is selected
        /// or loaded here, so the player must pick a tournament.
        /// </summary>
        private void SetTournamentFilterControlSource(List<EntryEvent> events)
        {
            // Assigned before the count check, so even an empty list replaces the previous
            // tournaments.
            _tournamentsList = events;
            if (_tournamentsList.Count > 0)
            {
                SinglesTabSection.ShowControl = DoublesTabSection.ShowControl = true;
                ObservableRangeCollection<QUATEZOCheckMenuItem> QuatezoFilterEventsItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>();
                int IdCount = 0;
                events.ForEach((EntryEvent eventInfo) =>
                {
                    var filterEventMenu = new QUATEZOCheckMenuItem { Id = IdCount, Title = eventInfo.EventDisplayName.ToUpper() };
                    QuatezoFilterEventsItems.Add(filterEventMenu);
                    IdCount++;
                });

                switch (_currentMenu)
                {
                    case 1:
                        // As with deadlines, only the first list built for a match type is cached.
                        if (!_allEventsItemSource.ContainsKey(MatchType.Singles))
                            _allEventsItemSource.Add(MatchType.Singles, QuatezoFilterEventsItems);

                        SinglesTabSection.QuatezoSinglesFilterEventsItems = QuatezoFilterEventsItems;
                        // The first event's deadline is only displayed; entries are loaded once a
                        // tournament is tapped.
                        SinglesTabSection.SinglesDeadlineDate = events.FirstOrDefault().SglEntryDeadline ?? TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
                        SinglesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + SinglesTabSection.SinglesDeadlineDate.ToString("dd MMM yyyy");
                        SinglesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByTournamentFilterText.ToUpper();
                        break;
                    case 2:
                        if (!_allEventsItemSource.ContainsKey(MatchType.Doubles))
                            _allEventsItemSource.Add(MatchType.Doubles, QuatezoFilterEventsItems);

                        DoublesTabSection.QuatezoDoublesFilterEventsItems = QuatezoFilterEventsItems;
                        DoublesTabSection.DoublesDeadlineDate = events.FirstOrDefault().DblEntryDeadline ?? TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
                        DoublesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + DoublesTabSection.DoublesDeadlineDate.ToString("dd MMM yyyy");
                        DoublesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByTournamentFilterText.ToUpper();
                        break;
                }
            }
            else
            {
                // An empty list clears both sections' filters, selections and deadline text,
                // whichever section is current.
                SinglesTabSection.QuatezoSinglesFilterEventsItems = DoublesTabSection.QuatezoDoublesFilterEventsItems = null;
                SinglesTabSection.SinglesFilterSelectedItem = DoublesTabSection.DoublesFilterSelectedItem = null;
                SinglesTabSection.SinglesDeadlineDate = DoublesTabSection.DoublesDeadlineDate = DateTime.Now;
                SinglesTabSection.DeadlineDateMessage = string.Empty;
            }
        }

        /// <summary>
        /// Handles a tap on a filter item in the current section. It clears IsSelected on every
        /// cached deadline and tournament item for the match type, maps the item's Id to a date and
        /// reloads the entries for that date. On the tournament tab the Id goes through
        /// _tournamentsList, on the deadline tab through _deadlineDates. Unlike
        /// OnDeadlineDateFilterControlSelectedCommandAsync, it leaves _deadlineDate unchanged.
        /// </summary>
        async void FilterItemSelectedTapped(object sender, System.EventArgs e)
        {
            activityStatusGrid.ShowMessage = false;
            SinglesTabSection.IsEntryDataVisible = true;
            DoublesTabSection.IsEntryDataVisible = true;

            // The event args are cast to FilterItemArgs to read the tapped menu item.
            var selectedItem = (e as FilterItemArgs).QUATEZOCheckMenuItem;

            switch (_currentMenu)
            {
                case 1:
                    // ToList copies only the list; the item objects are shared, so the cached
                    // lists lose their selection marks as well.
                    if (_allDeadLineDatesItemSource.ContainsKey(MatchType.Singles))
                        _allDeadLineDatesItemSource[MatchType.Singles].ToList().ForEach(sItem => { if (sItem.IsSelected) sItem.IsSelected = false; });

                    if (_allEventsItemSource.ContainsKey(MatchType.Singles))
                        _allEventsItemSource[MatchType.Singles].ToList().ForEach(sItem => { if (sItem.IsSelected) sItem.IsSelected = false; });

                    DateTime selectedDate;
                    if (SinglesTabSection.filterControl.TabIndex == 1)
                    {
                        SinglesTabSection.SinglesFilterSelectedItem = selectedItem;
                        // The popup title follows the tab: the by-name text here and the
                        // by-deadline text in the other branch.
                        SinglesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByTournamentNameText;

                        // For example, Id 0 picks the first tournament and loads the entries for
                        // its singles deadline. A null deadline falls back to the current New York
                        // time.
                        selectedDate = SinglesTabSection.SinglesDeadlineDate = _tournamentsList?.ElementAt(selectedItem.Id).SglEntryDeadline ?? TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
                        SinglesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + SinglesTabSection.SinglesDeadlineDate.ToString("dd MMM yyyy");
                    }
                    else
                    {
                        SinglesTabSection.SinglesFilterSelectedItem = selectedItem;
                        SinglesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByDeadlineFilterText;

                        selectedDate = SinglesTabSection.SinglesDeadlineDate = _deadlineDates.ElementAt(selectedItem.Id);
                        SinglesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + SinglesTabSection.SinglesDeadlineDate.ToString("dd MMM yyyy");
                    }
                    // Repeats the assignment made in both branches above, so the selection holds
                    // whichever tab was used.
                    SinglesTabSection.SinglesFilterSelectedItem = selectedItem;
                    await GetSinglesEntryListAsync(MatchType.Singles, selectedDate);
                    break;

                case 2:
                    if (_allDeadLineDatesItemSource.ContainsKey(MatchType.Doubles))
                        _allDeadLineDatesItemSource[MatchType.Doubles].ToList().ForEach(sItem => { if (sItem.IsSelected) sItem.IsSelected = false; });

                    if (_allEventsItemSource.ContainsKey(MatchType.Doubles))
                        _allEventsItemSource[MatchType.Doubles].ToList().ForEach(sItem => { if (sItem.IsSelected) sItem.IsSelected = false; });

                    // selectedDate is the variable declared in the singles case; C# switch
                    // sections share one scope, and both branches here assign it before use.
                    if (DoublesTabSection.filterControl.TabIndex == 1)
                    {
                        DoublesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByTournamentNameText;

                        selectedDate = DoublesTabSection.DoublesDeadlineDate = _tournamentsList.ElementAt(selectedItem.Id).DblEntryDeadline ?? TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/New_York"));
                        DoublesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + DoublesTabSection.DoublesDeadlineDate.ToString("dd MMM yyyy");

                    }
                    else
                    {
                        DoublesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByDeadlineFilterText;

                        selectedDate = DoublesTabSection.DoublesDeadlineDate = _deadlineDates.ElementAt(selectedItem.Id);
                        DoublesTabSection.DeadlineDateMessage = TALVENOR.Features.Localization.Resources.EntriesDeadlineText + ": " + DoublesTabSection.DoublesDeadlineDate.ToString("dd MMM yyyy");
                    }
                    // Doubles sets its selected item only here, after the date has been resolved.
                    DoublesTabSection.DoublesFilterSelectedItem = selectedItem;
                    await GetDoublesEntryListAsync(MatchType.Doubles, selectedDate);
                    break;

                case 3:
                    // Section 3 reloads its on-site entries whatever item was tapped.
                    await GetDoublesOnSiteEntryListAsync();
                    break;
            }
        }

        /// <summary>
        /// Cancel discards edits by reloading the current section from the service, which replaces
        /// the lists and refreshes the originals. The cup section reuses its cached DataSource
        /// instead.
        /// </summary>
        async void TabSection_BtnCancelTapped(object sender, EventArgs e)
        {
            activityStatusGrid.ShowMessage = false;
            activityStatusGrid.IsBusy = true;
            try
            {
                switch (_currentMenu)
                {
                    case 1:
                        // Reloads with the deadline the section currently shows, so the same
                        // filter stays selected.
                        await GetSinglesEntryListAsync(MatchType.Singles, SinglesTabSection.SinglesDeadlineDate);
                        break;
                    case 2:
                        await GetDoublesEntryListAsync(MatchType.Doubles, DoublesTabSection.DoublesDeadlineDate);
                        break;
                    case 3:
                        await GetDoublesOnSiteEntryListAsync();
                        break;
                    case 4:
                        await GetEntryQUATEZOCupAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                activityStatusGrid.IsBusy = false;
            }         
        }

        /// <summary>
        /// Submits the current section. It gathers the tour and qualifying-challenger lists, counts
        /// them all and validates the whole set. It then keeps only entries with status E that
        /// differ from the originals and opens EntryConfirmPage with the tab id, total count,
        /// deadline and kept entries. A failed rule leaves its message on the grid; if nothing
        /// changed, EntryValidationMsg is shown and the page stays.
        /// </summary>
        async void TabSection_BtnSubmitTapped(object sender, EventArgs e)
        {
            activityStatusGrid.ShowMessage = false;
            try
            {
                switch (_currentMenu)
                {
                    case 1:
                        // For example, 5 tour and 7 qualifying entries give TotalEnteredEvents 12,
                        // whatever their status. EnteredEvents then holds only the changed entries
                        // with status E.
                        int totalSinglesNumberOfEvents = 0;
                        List<EntryDetail> enteredSinglesEvents = new List<EntryDetail>();

                        // A null list, as after an empty load, adds nothing to the count or to the
                        // entries sent.
                        if (SinglesTabSection.EntrySinglesQUATEZOEventsDetails != null)
                        {
                            SinglesTabSection.EntrySinglesQUATEZOEventsDetails.ForEach((EntryDetail objQuatezo) =>
                            {
                                totalSinglesNumberOfEvents++;
                                // Only tour events are flagged IsQUATEZOEvent; qualifying and
                                // challenger entries keep whatever value they had.
                                objQuatezo.IsQUATEZOEvent = true;
                            });

                            // ToList copies the list but not the entries, so the items sent on are
                            // the same objects the section displays.
                            enteredSinglesEvents = SinglesTabSection.EntrySinglesQUATEZOEventsDetails.ToList();
                        }

                        // Qualifying and challenger entries add to the total without the
                        // IsQUATEZOEvent flag being set.
                        if (SinglesTabSection.EntrySinglesQUATEZOQualifyChallengerEventsDetails != null)
                        {
                            totalSinglesNumberOfEvents += SinglesTabSection.EntrySinglesQUATEZOQualifyChallengerEventsDetails.Count;
                            enteredSinglesEvents.AddRange(SinglesTabSection.EntrySinglesQUATEZOQualifyChallengerEventsDetails.ToList());
                        }

                        // The old list combines both originals, so an entry is compared whichever
                        // group it came from.
                        List<EntryDetail> oldSinglesEvents = new List<EntryDetail>();

                        if (_entrySinglesQUATEZOEventsDetailsOriginal != null)
                        {
                            oldSinglesEvents = _entrySinglesQUATEZOEventsDetailsOriginal.ToList();
                        }

                        if (_entrySinglesQUATEZOQualifyChallengerEventsDetailsOriginal != null)
                        {
                            oldSinglesEvents.AddRange(_entrySinglesQUATEZOQualifyChallengerEventsDetailsOriginal.ToList());
                        }

                        // Validation runs over every displayed entry, entered or not, before any
                        // filtering.
                        if (ValidateEntries(enteredSinglesEvents))
                        {

                            // Entries whose status is not E are dropped before the comparison, so
                            // setting entries to not entered alone leaves nothing to send. For
                            // example, an entry already entered with choice 2 and left as it is
                            // gets dropped; changing its choice to 1 keeps it.
                            enteredSinglesEvents = FilterOutUnchangedEntries(enteredSinglesEvents.Where(k => k.EntryStatus == "E").ToList(), oldSinglesEvents);

                            // Nothing changed, so the validation message is shown and no
                            // navigation happens.
                            if (enteredSinglesEvents.Count == 0)
                            {
                                activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryValidationMsg;
                                activityStatusGrid.ShowMessage = true;
                                return;
                            }

                            // EntryConfirmPage receives these four keys: the tab id, the total
                            // count, the deadline and the changed entries.
                            var navigationParameters = new NavigationParameters
                                {
                                    {"EntriesTab", _currentMenu},
                                    {"TotalEnteredEvents", totalSinglesNumberOfEvents},
                                    {"EntryDeadlineDate", SinglesTabSection.SinglesDeadlineDate},
                                    {"EnteredEvents", enteredSinglesEvents}
                                };
                            await NavigateToAsync(new EntryConfirmPage(navigationParameters));
                        }
                        break;
                    case 2:
                        int totalDoublesNumberOfEvents = 0;
                        List<EntryDetail> enteredDoublesEvents = new List<EntryDetail>();

                        if (DoublesTabSection.EntryDoublesQUATEZOEventsDetails != null)
                        {
                            DoublesTabSection.EntryDoublesQUATEZOEventsDetails.ForEach((EntryDetail objQuatezo) =>
                            {
                                totalDoublesNumberOfEvents++;
                                objQuatezo.IsQUATEZOEvent = true;
                            });

                            enteredDoublesEvents = DoublesTabSection.EntryDoublesQUATEZOEventsDetails.ToList();
                        }

                        if (DoublesTabSection.EntryDoublesQUATEZOQualifyChallengerEventsDetails != null)
                        {
                            totalDoublesNumberOfEvents += DoublesTabSection.EntryDoublesQUATEZOQualifyChallengerEventsDetails.Count;
                            enteredDoublesEvents.AddRange(DoublesTabSection.EntryDoublesQUATEZOQualifyChallengerEventsDetails.ToList());
                        }

                        List<EntryDetail> oldDoublesEvents = new List<EntryDetail>();

                        if (_entryDoublesQUATEZOEventsDetailsOriginal != null)
                        {
                            oldDoublesEvents = _entryDoublesQUATEZOEventsDetailsOriginal.ToList();
                        }

                        if (_entryDoublesQUATEZOQualifyChallengerEventsDetailsOriginal != null)
                        {
                            oldDoublesEvents.AddRange(_entryDoublesQUATEZOQualifyChallengerEventsDetailsOriginal.ToList());
                        }

                        if (ValidateEntries(enteredDoublesEvents))
                        {

                            // Same filtering as singles: only changed entries with status E are
                            // kept.
                            enteredDoublesEvents = FilterOutUnchangedEntries(enteredDoublesEvents.Where(k => k.EntryStatus == "E").ToList(), oldDoublesEvents);

                            if (enteredDoublesEvents.Count == 0)
                            {
                                activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryValidationMsg;
                                activityStatusGrid.ShowMessage = true;
                                return;
                            }

                            var navigationParameters = new NavigationParameters
                                {
                                    {"EntriesTab", _currentMenu},
                                    {"TotalEnteredEvents", totalDoublesNumberOfEvents},
                                    {"EntryDeadlineDate", DoublesTabSection.DoublesDeadlineDate},
                                    {"EnteredEvents", enteredDoublesEvents }
                                };
                            await NavigateToAsync(new EntryConfirmPage(navigationParameters));
                        }
                        break;
                    case 3:
                        // Section 3 also stamps each entry with the on-site deadline before
                        // validating.
                        int totalDoublesOnsiteNumberOfEvents = 0;
                        List<EntryDetail> enteredDoublesOnsiteEvents = new List<EntryDetail>();

                        if (DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOEventsDetails != null)
                        {
                            DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOEventsDetails.ForEach((EntryDetail objQuatezo) =>
                            {
                                totalDoublesOnsiteNumberOfEvents++;
                                objQuatezo.IsQUATEZOEvent = true;
                                // On-site entries carry the on-site deadline in DblEntryDeadline,
                                // set on both groups before validation. Only tour entries are
                                // flagged IsQUATEZOEvent.
                                objQuatezo.DblEntryDeadline = DoublesOnsiteTabSection.DoublesOnSiteDeadlineDate;
                            });

                            enteredDoublesOnsiteEvents = DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOEventsDetails.ToList();
                        }

                        if (DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOQualifyChallengerEventsDetails != null)
                        {
                            // Counts and stamps the qualifying and challenger entries one by one
                            // instead of adding the list's Count.
                            DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOQualifyChallengerEventsDetails.ForEach((EntryDetail objQuatezo) =>
                            {
                                totalDoublesOnsiteNumberOfEvents++;
                                objQuatezo.DblEntryDeadline = DoublesOnsiteTabSection.DoublesOnSiteDeadlineDate;
                            });
                            enteredDoublesOnsiteEvents.AddRange(DoublesOnsiteTabSection.EntryDoublesOnSiteQUATEZOQualifyChallengerEventsDetails.ToList());
                        }

                        List<EntryDetail> oldDoublesOnsiteEvents = new List<EntryDetail>();

                        if (_entryDoublesOnSiteQUATEZOEventsDetailsOriginal != null)
                        {
                            oldDoublesOnsiteEvents = _entryDoublesOnSiteQUATEZOEventsDetailsOriginal.ToList();
                        }

                        if (_entryDoublesOnSiteQUATEZOQualifyChallengerEventsDetailsOriginal != null)
                        {
                            oldDoublesOnsiteEvents.AddRange(_entryDoublesOnSiteQUATEZOQualifyChallengerEventsDetailsOriginal.ToList());
                        }

                        if (ValidateEntries(enteredDoublesOnsiteEvents))
                        {

                            enteredDoublesOnsiteEvents = FilterOutUnchangedEntries(enteredDoublesOnsiteEvents.Where(k => k.EntryStatus == "E").ToList(), oldDoublesOnsiteEvents);

                            if (enteredDoublesOnsiteEvents.Count == 0)
                            {
                                activityStatusGrid.Message = TALVENOR.Features.Localization.Resources.EntryValidationMsg;
                                activityStatusGrid.ShowMessage = true;
                                return;
                            }

                            var navigationParameters = new NavigationParameters
                                {
                                    {"EntriesTab", _currentMenu},
                                    {"TotalEnteredEvents", totalDoublesOnsiteNumberOfEvents},
                                    {"EntryDeadlineDate", DoublesOnsiteTabSection.DoublesOnSiteDeadlineDate},
                                    { "EnteredEvents", enteredDoublesOnsiteEvents }
                                };
                            await NavigateToAsync(new EntryConfirmPage(navigationParameters));
                        }
                        break;
                    case 4:
                        // Cup submit is not compared with anything loaded. A valid DataSource is
                        // sent with count 1 and the configured cup deadline.
                        if (ValidateQUATEZOCupEntry(QUATEZOCupTabSection.DataSource))
                        {
                            var navigationParameters = new NavigationParameters
                                {
                                     {"EntriesTab", _currentMenu},
                                    {"TotalEnteredEvents", 1},
                                    {"EntryDeadlineDate", App.CurrentSettings.QUATEZOCupDeadlineDate},
                                    {"EnteredEvents", QUATEZOCupTabSection.DataSource}
                                };
                            await NavigateToAsync(new EntryConfirmPage(navigationParameters));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures here are recorded only; no message is shown to the player.
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                activityStatusGrid.IsBusy = false;
            }
        }

        /// <summary>
        /// Runs the entry rules over the whole list through ValidatableObject and copies its
        /// ErrorMessage to the status grid, shown only when the list is invalid. A null list fails
        /// without touching the grid. All twelve rules are registered for every section, singles
        /// included.
        /// </summary>
        private bool ValidateEntries(List<EntryDetail> entries)
        {
            if (entries == null)
            {
                return false;
            }

            // The list is wrapped as one value, so each rule sees every entry at once; that is
            // what allows cross-entry checks such as duplicate choices.
            var validatableEntries = new ValidatableObject<List<EntryDetail>>
            {
                Value = entries,
            };
            validatableEntries.Validations.Add(new EntryEnteredRule());
            validatableEntries.Validations.Add(new EntryDeadlineMetRule());
            validatableEntries.Validations.Add(new ChoiceWithoutEntryRule());
            validatableEntries.Validations.Add(new WithinWithoutEntryRule());
            validatableEntries.Validations.Add(new ProtectedRankingWithoutEntryRule());
            validatableEntries.Validations.Add(new EntryWithoutChoiceRule());
            validatableEntries.Validations.Add(new DuplicateChoicesRule());
            validatableEntries.Validations.Add(new ValidChoiceSequenceRule());
            validatableEntries.Validations.Add(new WithinValidRule());
            validatableEntries.Validations.Add(new EntryDoublesPartnerRule());
            validatableEntries.Validations.Add(new EntryDoublesSamePartnerPlayerRule());
            validatableEntries.Validations.Add(new EntryDoublesOnsiteOnePartnerRule());

            var valid = validatableEntries.Validate();
            // On success the message becomes the validator's text or empty, and ShowMessage is
            // false, so no message appears.
            activityStatusGrid.Message = validatableEntries.ErrorMessage ?? string.Empty;
            activityStatusGrid.ShowMessage = !valid;
            return valid;
        }

        /// <summary>
        /// Same pattern as ValidateEntries for the single cup entry, with one rule. A null entry
        /// fails without touching the grid.
        /// </summary>
        public bool ValidateQUATEZOCupEntry(EntryQUATEZOCup quatezoCupEntry)
        {
            if (quatezoCupEntry == null)
            {
                return false;
            }

            var validatableEntry = new ValidatableObject<EntryQUATEZOCup>
            {
                Value = quatezoCupEntry
            };
            validatableEntry.Validations.Add(new QuatezoCupEnteredRule());
            var valid = validatableEntry.Validate();
            activityStatusGrid.Message = validatableEntry.ErrorMessage ?? string.Empty;
            activityStatusGrid.ShowMessage = !valid;
            return valid;
        }

        /// <summary>
        /// Keeps each new entry that has no old entry with the same EventId and the same status,
        /// choice, within, protected-rank flag, partner id and main-draw-only flag. The originals
        /// are deep copies because the displayed entries are edited in place. Order is kept. For
        /// example, old event 7 with choice 2 against new event 7 with choice 3 is kept; with
        /// choice 2 it is dropped.
        /// </summary>
        List<EntryDetail> FilterOutUnchangedEntries(List<EntryDetail> newEntries, List<EntryDetail> oldEntries)
        {
            List<EntryDetail> filteredEntries = new List<EntryDetail>();
            // Every new entry is compared with every old one, so the work grows as new times old.
            foreach (var newE in newEntries)
            {
                bool isUnchanged = false;
                foreach (var oldE in oldEntries)
                {
                    if (oldE.EventId == newE.EventId && oldE.EntryStatus == newE.EntryStatus &&
                        oldE.Choice == newE.Choice && oldE.Within == newE.Within &&
                        oldE.UseProtectedRank == newE.UseProtectedRank && oldE.PartnerId == newE.PartnerId &&
                        oldE.IsDoublesOnSiteMainDrawOnly == newE.IsDoublesOnSiteMainDrawOnly)
                    {
                        isUnchanged = true;
                        break;
                    }
                }

                // An entry missing from the originals, such as one from a group that returned no
                // data earlier, never matches and is always kept.
                if (!isUnchanged) filteredEntries.Add(newE);
            }

            return filteredEntries;
        }


        void QUATEZOCupTabSection_OnFilterTapped(object sender, EventArgs e)
        {
            var filterItemArgs = e as FilterItemArgs;
            // Cup registration picker: item Id 0 registers and any other id unregisters, written
            // straight onto the entry carried in the args.
            filterItemArgs.EntryQUATEZOCupParameter.IsRegistered = filterItemArgs.QUATEZOCheckMenuItem.Id == 0 ? true : false;
        }

        void TabSection_FilterControlChoiceSelectedTapped(object sender, EventArgs e)
        {
            var filterItemArgs = e as FilterItemArgs;
            // Writes the item Id as the entry's Choice: 0 is the Select prompt from
            // PopulateChoiceItems, and 1 to n are the ranked choices.
            filterItemArgs.EntryDetailParameter.Choice = filterItemArgs.QUATEZOCheckMenuItem.Id;
        }

        void TabSection_FilterControlEventSelectedTapped(object sender, EventArgs e)
        {
            var filterItemArgs = e as FilterItemArgs;
            // Id 0 sets status E, the value submit keeps; any other id clears the status to null.
            filterItemArgs.EntryDetailParameter.EntryStatus = filterItemArgs.QUATEZOCheckMenuItem.Id == 0? "E":null;
        }

        void TabSection_FilterControlWithSelectedTapped(object sender, EventArgs e)
        {
            var filterItemArgs = e as FilterItemArgs;
            // The Within value is the picked item's Id, stored as is.
            filterItemArgs.EntryDetailParameter.Within = filterItemArgs.QUATEZOCheckMenuItem.Id;
        }

        void DoublesTabSection_PartnerSearchClearTapped(object sender, EventArgs e)
        {
            // _currentEntry is set for both the clear and the search path. After a clear, the next
            // LoadData therefore also skips its reload.
            _currentEntry = (sender as Image).BindingContext as EntryDetail;
            // XClose.png is set by OnPartnerSelected after a partner is chosen, so the same image
            // clears a chosen partner or starts a new search.
            if (_currentEntry.SearchIcon == "XClose.png")
            {
                _currentEntry.ResetPartnerFields();
            }
            else
            {
                OnPartnerSearchCommand(_currentEntry);
            }                
        }

        void DoublesTabSection_PartnerSearchTapped(object sender, EventArgs e)
        {
            // A tap can come from the label or the image. The label's binding context is tried
            // first, and the image's is used when the sender is not a label.
            _currentEntry = (sender as Label)?.BindingContext as EntryDetail;

            if (_currentEntry == null)
            {
                _currentEntry = (sender as Image).BindingContext as EntryDetail;
            }

            OnPartnerSearchCommand(_currentEntry);
        }

        /// <summary>
        /// Starts a partner search only when no partner is set (icon not XClose.png) and the name
        /// shows exactly Search Player. It subscribes before navigating so the selection reaches
        /// OnPartnerSelected. _currentEntry stays set, so the page skips reloading when it
        /// reappears.
        /// </summary>
        async void OnPartnerSearchCommand(EntryDetail entryDetail)
        {
            activityStatusGrid.ShowMessage = false;
            _currentEntry = entryDetail;
            if (_currentEntry.SearchIcon != "XClose.png")
            {
                if (_currentEntry.PartnerName.Equals("Search Player"))
                {
                    // The page is the subscriber. OnPartnerSelected unsubscribes after the first
                    // Partner message, so each search handles one selection.
                    MessagingCenter.Subscribe<Player>(this, "Partner", (Player player) =>
                    {
                        OnPartnerSelected(player);
                    }, null);

                    await NavigateToAsync(new PlayerSearchPage());
                }
            }
        }

        /// <summary>
        /// Applies a chosen player to _currentEntry: the partner id, country, names and a display
        /// name of the form Last, First (CC) with the country upper-cased, and switches the icon to
        /// XClose.png. A null player, or choosing oneself, resets the partner fields instead. It
        /// then unsubscribes and pops the search page, after which OnAppearing runs with
        /// _currentEntry set and keeps the edits.
        /// </summary>
        async void OnPartnerSelected(Player player)
        {
            // The signed-in player cannot be their own partner; that case falls to the reset
            // branch.
            if (player != null && _currentEntry != null && player.PlayerId != App.UserSession.PlayerId)
            {
                _currentEntry.PartnerId = player.PlayerId;
                _currentEntry.PartnerNatlId = player.CountryCode;
                _currentEntry.PartnerLastName = player.LastName;
                _currentEntry.PartnerFirstName = player.FirstName;
                _currentEntry.PartnerName = player.LastName + ", " + player.FirstName + " (" + player.CountryCode?.ToUpper() + ")";
                _currentEntry.SearchIcon = "XClose.png";
            }
            else
            {
                _currentEntry.ResetPartnerFields();
            }
            // Unsubscribing before the pop stops a later Partner message from altering an entry
            // outside a search.
            MessagingCenter.Unsubscribe<Player>(this, "Partner");
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Switches the current match type's filter back to deadlines. It restores the cached item
        /// list, sets tab 0 and points _deadlineDates at the cached dates so item Ids index the
        /// right list. It needs GetEntryDatesAsync to have cached this match type first, because
        /// the dictionary indexers throw on a missing key.
        /// </summary>
        void OnDeadlineDate_Tapped(object sender, EventArgs e)
        {
            if (matchType == MatchType.Singles)
            {
                SinglesTabSection.QuatezoSinglesFilterEventsItems = _allDeadLineDatesItemSource[matchType];                
                SinglesTabSection.filterControl.TabIndex = 0;
                SinglesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByDeadlineFilterText;
            }                
            else
            {
                DoublesTabSection.QuatezoDoublesFilterEventsItems = _allDeadLineDatesItemSource[matchType];
                DoublesTabSection.filterControl.TabIndex = 0;
                DoublesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByDeadlineFilterText;
            }

            // Replaced after the tab switch so the next filter tap maps Ids into this match type's
            // dates, not into dates left from another section.
            _deadlineDates = _allDeadLineDates[matchType];
        }

        /// <summary>
        /// Switches the filter to tournaments, fetching them the first time. _tournamentsList is
        /// reset to this match type's cache so that item ids index the matching list; it is null if
        /// the fetch failed and nothing was cached.
        /// </summary>
        async void OnTournamentName_Tapped(object sender, EventArgs e)
        {
            // matchType is Singles only for header ids 0 and 1, so sections 2 and 3 both use the
            // doubles tab section here.
            if (matchType == MatchType.Singles)
            {
                if (_allEventsItemSource.ContainsKey(matchType))
                {
                    SinglesTabSection.QuatezoSinglesFilterEventsItems = _allEventsItemSource[matchType];
                }
                else
                {
                    // On first use the fetch also builds the item list and, for sections 1 and 2,
                    // hands it to the section through SetTournamentFilterControlSource, so no
                    // assignment is needed here.
                    await GetEntryTournamentsAsync(matchType);
                }

                // TabIndex is set after the fetch; GetEntryTournamentsAsync and
                // SetTournamentFilterControlSource do not read it.
                SinglesTabSection.filterControl.TabIndex = 1;
                SinglesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByTournamentNameText;
            }
            else
            {
                if (_allEventsItemSource.ContainsKey(matchType))
                {
                    DoublesTabSection.QuatezoDoublesFilterEventsItems = _allEventsItemSource[matchType];
                }
                else
                {
                    await GetEntryTournamentsAsync(matchType);
                }

                DoublesTabSection.filterControl.TabIndex = 1;
                DoublesTabSection.FilterPopupTitle = TALVENOR.Features.Localization.Resources.ByTournamentNameText;
            }

            _tournamentsList = _allEvents.GetValueOrDefault(matchType);
        }
    }
}
