/*
 * Drives a Xamarin.Forms page where the signed-in player picks events to withdraw from, under
 * three menus: singles, doubles and doubles on-site. The header filter's selected item Id (1, 2 or
 * 3) is kept in CurrentMenu and routes OnFilterMenuChanged. That method hides every section and
 * loads deadline dates or tournament names from IWithdrawalService. It then selects one and
 * fetches the event details for that deadline into the visible section. Dates, events and the menu
 * items built from them are cached per MatchType for the page's lifetime, while _deadlineDates or
 * _tournamentsList hold whichever list the current filter items point into by Id. On submit,
 * toggled events are gathered, checked by an eligibility rule and passed to the confirmation page,
 * and load errors are shown through the shared ActivityIndicator and logged to telemetry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVENOR.Features.Common;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Validations;
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Framework;
using TALVENOR.Framework.Navigation;
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TALVENOR.Controls;
using System.Threading.Tasks;
using TALVENOR.Features.Audit;
using static System.TimeZoneInfo;
using Xamarin.Essentials;

namespace TALVENOR.Features.Withdrawals
{
    public partial class WithdrawalPage : ContentBasePage
    {
        /// <summary>
        /// Resolved once in the constructor and used for every date, event and detail request on
        /// this page.
        /// </summary>
        private readonly IWithdrawalService _withdrawalService;
        /// <summary>
        /// Replaced each time the page appears and again on each tap, so it always refers to the
        /// header control found in the current shell header template.
        /// </summary>
        public FilterTextHeaderControl NavFilterControl { get; set; }
        /// <summary>
        /// The date list the shown filter items point into: an item's Id is its index here, so this
        /// must be swapped whenever the item source changes.
        /// </summary>
        private List<DateTime> _deadlineDates;
        /// <summary>
        /// Deadline passed in by the caller, used once to preselect a matching date. The default
        /// DateTime.MinValue has year 1, which the Year &gt; 2000 checks read as "not set", and
        /// each use resets it to that value.
        /// </summary>
        private DateTime _deadlineDateFromActivity;
        /// <summary>
        /// The event list the tournament filter items point into by Id; for doubles it holds only
        /// events that have a doubles deadline.
        /// </summary>
        private List<WithdrawalEvent> _tournamentsList;
        /// <summary>
        /// Derived from CurrentMenu: 0 or 1 give Singles and any other value gives Doubles, so the
        /// on-site menu also counts as Doubles here.
        /// </summary>
        public MatchType matchType { get; set; }
        /// <summary>
        /// Deadline dates per match type, added once after a successful fetch and reused on later
        /// visits without a service call.
        /// </summary>
        private readonly Dictionary<MatchType, List<DateTime>> _allDeadLineDates;
        /// <summary>
        /// Events per match type, sorted by display name and filtered as shown to the user, so
        /// cached Ids still index them.
        /// </summary>
        private readonly Dictionary<MatchType, List<WithdrawalEvent>> _allEvents;
        /// <summary>
        /// The first filter item collection built from each match type's dates; later rebuilds are
        /// not stored, because the Add is guarded by ContainsKey.
        /// </summary>
        private readonly Dictionary<MatchType, ObservableRangeCollection<QUATEZOCheckMenuItem>> _allDeadLineDatesItemSource;
        /// <summary>
        /// The first filter item collection built from each match type's events, kept so the
        /// tournament tab can be restored and its selection flags cleared.
        /// </summary>
        private readonly Dictionary<MatchType, ObservableRangeCollection<QUATEZOCheckMenuItem>> _allEventsItemSource;

        /// <summary>
        /// Sets up the back button and the empty caches. CurrentMenu keeps its field value of 1, so
        /// a page built this way opens on singles.
        /// </summary>
        public WithdrawalPage()
        {
            InitializeComponent();
            _withdrawalService = ServiceLocator.Instance.Resolve<IWithdrawalService>();
            // The back button gets a custom icon from the app resources and a command that awaits
            // OnBackPress.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())
            });
            // The singles section starts with the date popup title, matching its default "by
            // deadline date" tab.
            SinglesTabSection.FilterPopupTitle = Localization.Resources.SelectDeadlineDateText.ToUpper();
            _allDeadLineDates = new Dictionary<MatchType, List<DateTime>>();
            _allEvents = new Dictionary<MatchType, List<WithdrawalEvent>>();
            _allDeadLineDatesItemSource = new Dictionary<MatchType, ObservableRangeCollection<QUATEZOCheckMenuItem>>();
            _allEventsItemSource = new Dictionary<MatchType, ObservableRangeCollection<QUATEZOCheckMenuItem>>();
        }

        /// <summary>
        /// Opens the page on a given menu (1 singles, 2 doubles, 3 on-site) and preselects the
        /// given deadline once its dates or on-site details load.
        /// </summary>
        public WithdrawalPage(int currentMenu, DateTime deadlineDate) : this()
        {
            CurrentMenu = currentMenu;
            _deadlineDateFromActivity = deadlineDate;
        }

        /// <summary>
        /// Async void so it can await loading as a lifecycle override; any exception past the inner
        /// handlers is not observed by a caller.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            InitMenuNavigationBar();
            PZTelemetryService.SetName("Withdrawal", "Withdrawal");
            // On a return visit the header still has a selected item, and that menu is reloaded
            // instead of the one from the constructor.
            if (NavFilterControl.SelectedItem != null)
            {
                CurrentMenu = NavFilterControl.SelectedItem.Id;
                await OnFilterMenuChanged(NavFilterControl.SelectedItem.Id);
            }
            else
            {
                // CurrentMenu is 1-based while ItemsSource is 0-based: menu 2 selects
                // ItemsSource[1]. A value of 0 falls back to the first item.
                if (CurrentMenu != 0)
                {
                    NavFilterControl.SelectedItem = NavFilterControl.ItemsSource[CurrentMenu - 1];
                }
                else
                {
                    NavFilterControl.SelectedItem = NavFilterControl.ItemsSource.FirstOrDefault();
                }

                // Every path reaches this call, so the selected menu's data is loaded on each
                // appearance, from cache when present.
                await OnFilterMenuChanged(NavFilterControl.SelectedItem.Id);
            }
        }

        public void InitMenuNavigationBar()
        {
            // NavFilterControl is re-fetched every time the page appears, and the tap handler is
            // detached before it is attached, so it runs once per tap.
            NavFilterControl = (FilterTextHeaderControl)ShellHeaderTemplateName.FindByName("NavFilterControl");

            // Height is divided by Density to get device-independent units: a 2400-pixel screen at
            // density 3 gives 800, so on Android ListHeight is 800 - 165 = 635.
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            var height = mainDisplayInfo.Height / mainDisplayInfo.Density;

            int listSize = Device.RuntimePlatform == Device.Android ? 165 : 105; //final count is subtracting with this parameter
            NavFilterControl.ListHeight = (int)height - listSize;
            NavFilterControl.FilterHeaderTitle = Localization.Resources.WithdrawalsTitle.ToUpper();
            NavFilterControl.BorderColor = Color.Gray;
            // The menu entries come from QUATEZOMenuGenerator; the code here reads entries 0 and 1
            // for the header text and assumes at least two.
            NavFilterControl.ItemsSource = QUATEZOMenuGenerator.GetEntriesNavigationMenu();
            matchType = CurrentMenu == 0 || CurrentMenu == 1 ? MatchType.Singles : MatchType.Doubles;
            // The header text is the first entry's title for singles and the second's otherwise,
            // so menu 3 also shows the second entry's title until a tap updates FilterValue.
            NavFilterControl.FilterValue = matchType.Equals(MatchType.Singles) ? NavFilterControl.ItemsSource[0].Title : NavFilterControl.ItemsSource[1].Title;
            NavFilterControl.FilterControlSelectedTapped -= NavFilterControl_FilterControlSelectedTapped;
            NavFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;
        }

        /// <summary>
        /// Runs on each header menu pick. The busy flag is raised here and lowered after the
        /// reload, with messages hidden while loading.
        /// </summary>
        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            ActivityIndicator.IsBusy = true;
            ActivityIndicator.ShowMessage = false;
            // The sender replaces the field, so later reads of SelectedItem use the control that
            // raised the event.
            NavFilterControl = sender as FilterTextHeaderControl;
            NavFilterControl.FilterValue = NavFilterControl.SelectedItem.Title;
            await OnFilterMenuChanged(NavFilterControl.SelectedItem.Id);
            ActivityIndicator.IsBusy = false;
        }

        /// <summary>
        /// Starts at 1 (singles) and is overwritten by the constructor, the header selection and
        /// OnDoubleMenuTapped; most branching in this page switches on it.
        /// </summary>
        private int CurrentMenu = 1;
        /// <summary>
        /// Hides all sections and clears messages first, then loads the chosen menu's data, and
        /// only then makes its section visible, so a failed load leaves the section hidden behind
        /// the error message. Ids other than 1 to 3 leave everything hidden.
        /// </summary>
        private async Task OnFilterMenuChanged(int currentMenu)
        {
            // Clearing every section's error and the indicator's message first stops text from the
            // previous menu showing over the new one.
            this.HideAllTabs();
            CurrentMenu = currentMenu;
            matchType = CurrentMenu == 0 || CurrentMenu == 1 ? MatchType.Singles : MatchType.Doubles;
            switch (currentMenu)
            {
                case 1:       //Singles
                    PZTelemetryService.SetName("Withdrawal", "Singles");
                    await OnWithdrawalSinglesTabItemSelectedCommandAsync();
                    // The note is set after loading, so it is in place before the section becomes
                    // visible.
                    SinglesTabSection.WithdrawaleNote = Localization.Resources.WithdrawalSubmitDetailMsg;
                    SinglesTabSection.IsVisible = true;
                    await PZTelemetryService.SendAuditInfo("Withdrawal/Singles", ActionType.PageLoad,
                        LogType.Message, 0);
                    break;
                case 2:      //Doubles
                    PZTelemetryService.SetName("Withdrawal", "Doubles");
                    await OnWithdrawalDoublesTabItemSelectedCommandAsync();
                    // Doubles appends an extra doubles-specific message to the shared submission
                    // note.
                    DoublesTabSection.WithdrawaleNote = Localization.Resources.WithdrawalSubmitDetailMsg + Localization.Resources.EntryMsgForChDoublesWithdrawal;
                    DoublesTabSection.IsVisible = true;
                    await PZTelemetryService.SendAuditInfo("Withdrawal/Doubles", ActionType.PageLoad,
                        LogType.Message, 0);
                    break;
                case 3:     //DoublesOnSite
                    PZTelemetryService.SetName("Withdrawal", "DoublesOnSite");
                    // On-site has no filter tabs, so its single deadline date is always loaded
                    // directly.
                    await GetDoublesOnsiteWithdrawalsDatesAsync();
                    DoublesOnSiteTabSection.IsVisible = true;
                    await PZTelemetryService.SendAuditInfo("Withdrawal/DoublesOnSite", ActionType.PageLoad,
                        LogType.Message, 0);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resets the three sections and the indicator's message and retry button; the busy flag is
        /// left to the loaders.
        /// </summary>
        private void HideAllTabs()
        {
            SinglesTabSection.IsVisible = false;
            DoublesTabSection.IsVisible = false;
            DoublesOnSiteTabSection.IsVisible = false;
            SinglesTabSection.ShowErrorMessage = false;
            DoublesTabSection.ShowErrorMessage = false;
            DoublesOnSiteTabSection.ShowErrorMessage = false;
            ActivityIndicator.ShowMessage = false;
            ActivityIndicator.IsTryAgainButtonVisible = false;
        }

        /// <summary>
        /// The singles filter tab decides the source: index 0 lists deadline dates, index 1 lists
        /// tournament names; any other index loads nothing.
        /// </summary>
        private async Task OnWithdrawalSinglesTabItemSelectedCommandAsync()
        {
            switch (SinglesTabSection.filterControl.TabIndex)
            {
                case 0: //By deadline date
                    await GetWithdrawalsDatesAsync(MatchType.Singles);
                    break;
                case 1: //By tournament name
                    await GetWithdrawalsTournamentsAsync(MatchType.Singles);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the on-site deadline uncached. The date list goes through
        /// SetDeadlineDateFilterControlSourceAsync, which for menu 3 builds no filter items and
        /// goes on to load the on-site details.
        /// </summary>
        private async Task GetDoublesOnsiteWithdrawalsDatesAsync()
        {
            ActivityIndicator.IsBusy = true;
            try
            {
                WithdrawalDeadlineDatesDoublesOnsite response = await _withdrawalService.GetDoublesOnsiteWithdrawalDeadlineDates(App.UserSession.PlayerId);
                List<DateTime> deadlineDate = new List<DateTime>();
                // A null response or empty Data gives an empty list, which makes
                // SetDeadlineDateFilterControlSourceAsync show the "no withdrawal tournaments"
                // message.
                if (response?.Data != null && response.Data.Any())
                {
                    //Only one date available for DoublesOnsite in service call response
                    var doublesDeadLineDate = response.Data.First().DoublesOnsiteDeadline;
                    if (doublesDeadLineDate != null)
                    {
                        // Cast from the nullable deadline, safe here because of the null check
                        // above.
                        var dLineDate = (DateTime)doublesDeadLineDate;
                        deadlineDate.Add(dLineDate);
                    }
                }

                await SetDeadlineDateFilterControlSourceAsync(deadlineDate);
            }
            catch (Exception e)
            {
                // The retry button lets OnRetryTapped reload this menu, and the on-site section
                // reports no tournaments.
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                DoublesOnSiteTabSection.IfDoubleOnSiteTournamentsAvailable = false;
                PZTelemetryService.TrackException(e);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// A doubles tab tap stores the tab's Slot as the current menu before reloading doubles, so
        /// later switches on CurrentMenu follow that slot.
        /// </summary>
        private async void OnDoubleMenuTapped(object sender, PageTabEventArgs e)
        {
            CurrentMenu = e.SmartTabItem.Slot;
            await OnWithdrawalDoublesTabItemSelectedCommandAsync();
        }

        /// <summary>
        /// Same split as singles, using the doubles section's filter tab index.
        /// </summary>
        private async Task OnWithdrawalDoublesTabItemSelectedCommandAsync()
        {
            switch (DoublesTabSection.filterControl.TabIndex)
            {
                case 0: //By deadline date
                    await GetWithdrawalsDatesAsync(MatchType.Doubles);
                    break;
                case 1: //By tournament name
                    await GetWithdrawalsTournamentsAsync(MatchType.Doubles);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows deadline dates for a match type. The service is called only if that type has no
        /// cached entry; null dates in the response are skipped. The busy flag is cleared in
        /// finally but not raised here; callers such as the header tap handler raise it.
        /// </summary>
        private async Task GetWithdrawalsDatesAsync(MatchType matchType)
        {
            try
            {
                if (!_allDeadLineDates.ContainsKey(matchType))
                {
                    WithdrawalDeadlineDates response = await _withdrawalService.GetWithdrawalDeadlineDates(App.UserSession.PlayerId, matchType);

                    List<DateTime> deadlineDates = new List<DateTime>();
                    if (response?.Data != null && response.Data.Any())
                    {
                        foreach (var date in response.Data)
                        {
                            if (date != null)
                            {
                                deadlineDates.Add((DateTime)date);
                            }
                        }
                    }

                    // Cached before the list is shown, so if showing it or loading details fails,
                    // the dates are still reused next time.
                    _allDeadLineDates.Add(matchType, deadlineDates);
                    await SetDeadlineDateFilterControlSourceAsync(deadlineDates);
                }
                else
                {
                    await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                }
            }
            catch (Exception e)
            {
                // A failure marks both singles and doubles as having no tournaments, whichever
                // match type was being loaded.
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                SinglesTabSection.IfTournamentsAvailable = false;
                DoublesTabSection.IfDoubleTournamentsAvailable = false;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(e);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Shows tournament names for a match type. A first call fetches and caches the events.
        /// After that, the cached data for the current menu and filter tab is shown again. Unlike
        /// the date path, no item is selected and no details load here; details load when the user
        /// picks an event through FilterItemSelectedTapped.
        /// </summary>
        private async Task GetWithdrawalsTournamentsAsync(MatchType matchType)
        {
            try
            {
                // Events are cached per match type like the dates, as listed (for doubles, only
                // those with a doubles deadline). An empty answer caches an empty list.
                if (!_allEvents.ContainsKey(matchType))
                {
                    WithdrawalEventsReponse response = await _withdrawalService.GetWithdrawalEvents(App.UserSession.PlayerId, matchType);
                    if (response?.Data != null && response.Data.Any())
                    {
                        // Sorted by display name before filter items are built, so item Ids follow
                        // this alphabetical order.
                        List<WithdrawalEvent> events = response.Data.OrderBy(x => x.EventDisplayName).ToList();
                        // Called without await because the method returns void; it fills
                        // _tournamentsList, which is cached on the next line.
                        SetTournamentFilterControlSourceAsync(events);
                        _allEvents.Add(matchType, _tournamentsList);
                    }
                    else
                    {
                        _allEvents.Add(matchType, new List<WithdrawalEvent>());
                        SetTournamentFilterControlSourceAsync(new List<WithdrawalEvent>());
                    }
                }
                else
                {
                    // For a cached type, menus 1 and 2 show dates on tab 0 and events on tab 1.
                    // Any other menu falls back to the cached dates.
                    if (CurrentMenu == 1)
                    {
                        if (SinglesTabSection.filterControl.TabIndex == 0)
                            await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                        else if (SinglesTabSection.filterControl.TabIndex == 1)
                        {
                            if (!_allEvents.ContainsKey(matchType))
                                await GetWithdrawalsTournamentsAsync(matchType);
                            else
                                SetTournamentFilterControlSourceAsync(_allEvents[matchType]);
                        }
                    }
                    else if (CurrentMenu == 2)
                    {
                        if (DoublesTabSection.filterControl.TabIndex == 0)
                            await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                        else if (DoublesTabSection.filterControl.TabIndex == 1)
                        {
                            if (!_allEvents.ContainsKey(matchType))
                                await GetWithdrawalsTournamentsAsync(matchType);
                            else
                                SetTournamentFilterControlSourceAsync(_allEvents[matchType]);
                        }
                    }
                    else
                        await SetDeadlineDateFilterControlSourceAsync(_allDeadLineDates[matchType]);
                }
            }
            catch (Exception e)
            {
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                SinglesTabSection.IfTournamentsAvailable = false;
                DoublesTabSection.IfDoubleTournamentsAvailable = false;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(e);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Sorts main-tour events by chained keys: whether EventType is exactly "250", then "500",
        /// "1000" and "GS", and finally display name. These are ordinal, case-sensitive string
        /// matches, so other casing matches none of them.
        /// </summary>
        private readonly IComparer<WithdrawalEventDetail> _quatezoEventsComparer = OrderedComparer<WithdrawalEventDetail>
            .OrderBy(x => x.EventType == "250")
            .ThenBy(x => x.EventType == "500")
            .ThenBy(x => x.EventType == "1000")
            .ThenBy(x => x.EventType == "GS")
            .ThenBy(x => x.EventDisplayName);

        /// <summary>
        /// Same chain for qualifying and challenger events, testing "CH" first and dropping the
        /// "GS" test.
        /// </summary>
        private readonly IComparer<WithdrawalEventDetail> _quatezoChallengerEventsComparer = OrderedComparer<WithdrawalEventDetail>
            .OrderBy(x => x.EventType == "CH")
            .ThenBy(x => x.EventType == "250")
            .ThenBy(x => x.EventType == "500")
            .ThenBy(x => x.EventType == "1000")
            .ThenBy(x => x.EventDisplayName);

        /// <summary>
        /// Builds the tournament filter items for the current menu and stores the list they point
        /// into. Each item's Id is its position, starting at 0, so _tournamentsList.ElementAt(Id)
        /// finds its event. An empty list clears every section's lists and selection and shows an
        /// information message instead.
        /// </summary>
        private void SetTournamentFilterControlSourceAsync(List<WithdrawalEvent> events)
        {
            if (CurrentMenu == 2)
            {
                // Doubles keeps only events with a doubles deadline; singles keeps all events, and
                // one without a singles deadline gets the current New York time when picked.
                events = events.Where(k => k.DblWithdrawalDeadline.HasValue).ToList();
            }
            // Stored even when empty, so the selection handler and the cache see the same,
            // filtered list.
            _tournamentsList = events;
            if (_tournamentsList.Count > 0)
            {
                var QuatezoFilterEventsItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>();
                var IdCount = 0;
                events.ForEach(eventInfo =>
                {
                    var filterItem = new QUATEZOCheckMenuItem()
                    {
                        Id = IdCount,
                        Title = eventInfo.EventDisplayName,
                    };
                    QuatezoFilterEventsItems.Add(filterItem);
                    IdCount++;
                });

                // Menu 3 is not handled here, so on-site builds items that no section displays.
                switch (CurrentMenu)
                {
                    case 1:
                        // Only the first collection per type is kept; FilterItemSelectedTapped
                        // clears IsSelected flags on this stored one.
                        if (!_allEventsItemSource.ContainsKey(MatchType.Singles))
                        {
                            _allEventsItemSource.Add(MatchType.Singles, QuatezoFilterEventsItems);
                        }
                        SinglesTabSection.QuatezoSinglesFilterEventsItems = QuatezoFilterEventsItems;
                        SinglesTabSection.FilterPopupTitle = Localization.Resources.SelectATournament.ToUpper();
                        break;
                    case 2:
                        if (!_allEventsItemSource.ContainsKey(MatchType.Doubles))
                        {
                            _allEventsItemSource.Add(MatchType.Doubles, QuatezoFilterEventsItems);
                        }
                        DoublesTabSection.QuatezoDoublesFilterEventsItems = QuatezoFilterEventsItems;
                        DoublesTabSection.FilterPopupTitle = Localization.Resources.SelectATournament.ToUpper();
                        break;
                }
            }
            else
            {
                // An empty event list resets all three sections at once, whichever menu asked for
                // it.
                SinglesTabSection.IfTournamentsAvailable = false;
                DoublesTabSection.IfDoubleTournamentsAvailable = false;
                DoublesOnSiteTabSection.IfDoubleOnSiteTournamentsAvailable = false;
                ActivityIndicator.Message = Localization.Resources.NoWithdrawalTournaments.ToUpper();
                ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                ActivityIndicator.ShowMessage = true;
                SinglesTabSection.QuatezoSinglesFilterEventsItems = null;
                DoublesTabSection.QuatezoDoublesFilterEventsItems = null;
                SinglesTabSection.SinglesFilterSelectedItem = null;
                DoublesTabSection.DoublesFilterSelectedItem = null;
                // The deadlines fall back to the current local time; the singles deadline message
                // is cleared, while the doubles one is kept.
                SinglesTabSection.SinglesDeadlineDate = DateTime.Now;
                DoublesTabSection.DoublesDeadlineDate = DateTime.Now;
                SinglesTabSection.DeadlineDateMessage = string.Empty;
                DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOEventsDetails = null;
                DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOQualifyChallengerEventsDetails = null;
            }
        }

        /// <summary>
        /// Shows deadline dates, preselects one and loads its details at once. Menus 1 and 2 build
        /// one item per date, with Id equal to its index in _deadlineDates. Menu 3 builds none and
        /// goes straight to the on-site details. An empty list shows the "no withdrawal
        /// tournaments" message instead.
        /// </summary>
        private async Task SetDeadlineDateFilterControlSourceAsync(List<DateTime> deadlineDates)
        {
            _deadlineDates = deadlineDates;
            if (deadlineDates.Count > 0)
            {
                // Marked available before building items, so a failure later in this method leaves
                // these flags set unless its caller's catch resets them.
                SinglesTabSection.IfTournamentsAvailable = true;
                DoublesTabSection.IfDoubleTournamentsAvailable = true;
                var QuatezoFilterEventsItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>();

                if (CurrentMenu != 3)
                {
                    var IdCount = 0;
                    deadlineDates.ForEach(eventInfo =>
                    {
                        var filterItem = new QUATEZOCheckMenuItem()
                        {
                            Id = IdCount,
                            Title = eventInfo.ToString("dd MMM yyyy").ToUpper(),
                        };
                        QuatezoFilterEventsItems.Add(filterItem);
                        IdCount++;
                    });
                }

                switch (CurrentMenu)
                {
                    case 1:
                        // As with events, only the first collection built for each match type is
                        // cached.
                        if (!_allDeadLineDatesItemSource.ContainsKey(MatchType.Singles))
                        {
                            _allDeadLineDatesItemSource.Add(MatchType.Singles, QuatezoFilterEventsItems);
                        }
                        SinglesTabSection.QuatezoSinglesFilterEventsItems = QuatezoFilterEventsItems;

                        // Uses the caller's date once: the item whose title matches that date in
                        // "dd MMM yyyy" form, or the first item if none matches. The date is then
                        // reset, so later loads select the first item.
                        if (_deadlineDateFromActivity.Year > 2000)
                        {
                            QUATEZOCheckMenuItem matchingItem = SinglesTabSection.QuatezoSinglesFilterEventsItems.FirstOrDefault(arg => string.Compare(arg.Title,
                                                                        _deadlineDateFromActivity.ToString("dd MMM yyyy"), true) == 0);
                            SinglesTabSection.SinglesFilterSelectedItem = matchingItem ?? SinglesTabSection.QuatezoSinglesFilterEventsItems.FirstOrDefault();
                            _deadlineDateFromActivity = DateTime.MinValue;
                        }
                        else
                            SinglesTabSection.SinglesFilterSelectedItem =
                                SinglesTabSection.QuatezoSinglesFilterEventsItems.FirstOrDefault();
                        // Loads the details straight away, so the first (or matched) date's events
                        // appear without a tap.
                        await OnDeadlineDateFilterControlSelectedCommandAsync(SinglesTabSection.SinglesFilterSelectedItem);
                        break;
                    case 2:
                        if (!_allDeadLineDatesItemSource.ContainsKey(MatchType.Doubles))
                        {
                            _allDeadLineDatesItemSource.Add(MatchType.Doubles, QuatezoFilterEventsItems);
                        }
                        DoublesTabSection.QuatezoDoublesFilterEventsItems = QuatezoFilterEventsItems;
                        if (_deadlineDateFromActivity.Year > 2000)
                        {
                            QUATEZOCheckMenuItem matchingItem = DoublesTabSection.QuatezoDoublesFilterEventsItems.FirstOrDefault(arg => string.Compare(arg.Title,
                                                                        _deadlineDateFromActivity.ToString("dd MMM yyyy"), true) == 0);
                            DoublesTabSection.DoublesFilterSelectedItem = matchingItem ?? DoublesTabSection.QuatezoDoublesFilterEventsItems.FirstOrDefault();
                            _deadlineDateFromActivity = DateTime.MinValue;
                        }
                        else
                            DoublesTabSection.DoublesFilterSelectedItem =
                                DoublesTabSection.QuatezoDoublesFilterEventsItems.FirstOrDefault();
                        await OnDeadlineDateFilterControlSelectedCommandAsync(DoublesTabSection.DoublesFilterSelectedItem);
                        break;
                    // On-site uses only the first date. The item's title is not read on this path,
                    // because the on-site branch of the selection handler fetches the deadline
                    // itself.
                    case 3:
                        var deadlineDateSelectedItem = new QUATEZOCheckMenuItem()
                        {
                            Id = 0,
                            Title = _deadlineDates[0].ToString("dd MMM yyyy"),
                        };
                        await OnDeadlineDateFilterControlSelectedCommandAsync(deadlineDateSelectedItem);
                        break;
                }
            }
            else
            {
                ActivityIndicator.Message = Localization.Resources.NoWithdrawalTournaments.ToUpper();
                ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                ActivityIndicator.ShowMessage = true;
                // Clearing the on-site lists here also stops a submit from that menu picking up
                // events from an earlier load.
                DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOEventsDetails = null;
                DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOQualifyChallengerEventsDetails = null;
            }
        }

        /// <summary>
        /// Handles a pick in either section's filter popup. IsSelected is first cleared on both
        /// cached collections for the current match type, dates and events, so at most the new pick
        /// stays marked. The pick then loads its deadline's details. Exceptions from this handler
        /// are caught and not reported.
        /// </summary>
        private async void FilterItemSelectedTapped(object sender, FilterItemArgs e)
        {
            try
            {
                if (matchType == MatchType.Singles)
                {
                    if (_allDeadLineDatesItemSource.ContainsKey(MatchType.Singles))
                        _allDeadLineDatesItemSource[MatchType.Singles].ToList().ForEach(sItem =>
                        {
                            if (sItem.IsSelected)
                                sItem.IsSelected = false;
                        });

                    if (_allEventsItemSource.ContainsKey(MatchType.Singles))
                        _allEventsItemSource[MatchType.Singles].ToList().ForEach(sItem =>
                        {
                            if (sItem.IsSelected)
                                sItem.IsSelected = false;
                        });
                }
                else
                {
                    if (_allDeadLineDatesItemSource.ContainsKey(MatchType.Doubles))
                        _allDeadLineDatesItemSource[MatchType.Doubles].ToList().ForEach(sItem =>
                        {
                            if (sItem.IsSelected)
                                sItem.IsSelected = false;
                        });

                    if (_allEventsItemSource.ContainsKey(MatchType.Doubles))
                        _allEventsItemSource[MatchType.Doubles].ToList().ForEach(sItem =>
                        {
                            if (sItem.IsSelected)
                                sItem.IsSelected = false;
                        });
                }

                await OnDeadlineDateFilterControlSelectedCommandAsync(e.QUATEZOCheckMenuItem);
            }
            catch (Exception exception)
            {
                //Do nothing here
            }
        }

        /// <summary>
        /// Turns a picked filter item into a deadline and loads that deadline's events. On tab 1
        /// the Id indexes _tournamentsList and the event's own deadline is used. Otherwise it
        /// indexes _deadlineDates. Menu 3 ignores the item and reloads the on-site deadline.
        /// </summary>
        private async Task OnDeadlineDateFilterControlSelectedCommandAsync(QUATEZOCheckMenuItem selectedItem)
        {
            SinglesTabSection.ShowErrorMessage = false;
            // Recomputed here so FilterItemSelectedTapped and the tab handlers see the match type
            // of the menu just loaded.
            matchType = CurrentMenu == 0 || CurrentMenu == 1 ? MatchType.Singles : MatchType.Doubles;
            DateTime deadlineDate;
            switch (CurrentMenu)
            {
                case 1:
                    if (SinglesTabSection.filterControl.TabIndex == 1)
                    {
                        SinglesTabSection.SinglesFilterSelectedItem = selectedItem;
                        SinglesTabSection.FilterPopupTitle = Localization.Resources.ByTournamentNameText;
                        // An event with no singles deadline gets the current New York wall-clock
                        // time, which then fails the "deadline after now" check, so its withdraw
                        // switches are hidden.
                        deadlineDate = _tournamentsList.ElementAt(selectedItem.Id).SglWithdrawalDeadline ?? ConvertTimeFromUtc(DateTime.UtcNow,
                        FindSystemTimeZoneById("America/New_York"));
                    }
                    else
                    {
                        SinglesTabSection.SinglesFilterSelectedItem = selectedItem;
                        SinglesTabSection.FilterPopupTitle = Localization.Resources.ByDeadlineFilterText;
                        // With two dates, items have Ids 0 and 1, so picking Id 1 reads the second
                        // date.
                        deadlineDate = _deadlineDates.ElementAt(selectedItem.Id);
                    }
                    SinglesTabSection.SinglesFilterSelectedItem = selectedItem;
                    // Set before the details load because GetSinglesWithdrawalsListAsync compares
                    // this property, not its argument, with the current time.
                    SinglesTabSection.SinglesDeadlineDate = deadlineDate;
                    SinglesTabSection.DeadlineDateMessage = Localization.Resources.WithdrawalDeadlineText + ": " +
                                                            SinglesTabSection.SinglesDeadlineDate.ToString("dd MMM yyyy");
                    await GetSinglesWithdrawalsListAsync(MatchType.Singles, deadlineDate);
                    break;
                case 2:
                    if (DoublesTabSection.filterControl.TabIndex == 1)
                    {
                        DoublesTabSection.FilterPopupTitle = Localization.Resources.ByTournamentNameText;
                        // Same fallback as singles, using the doubles deadline.
                        deadlineDate = _tournamentsList.ElementAt(selectedItem.Id).DblWithdrawalDeadline ?? ConvertTimeFromUtc(DateTime.UtcNow,
                        FindSystemTimeZoneById("America/New_York"));
                    }
                    else
                    {
                        DoublesTabSection.FilterPopupTitle = Localization.Resources.ByDeadlineFilterText;
                        deadlineDate = _deadlineDates.ElementAt(selectedItem.Id);
                    }
                    DoublesTabSection.DoublesFilterSelectedItem = selectedItem;
                    DoublesTabSection.DoublesDeadlineDate = deadlineDate;
                    DoublesTabSection.DeadlineDateMessage = $"{Localization.Resources.WithdrawalDeadlineText}: {DoublesTabSection.DoublesDeadlineDate:dd MMM yyyy}";
                    await GetDoublesWithdrawalsListAsync(MatchType.Doubles, deadlineDate);
                    break;
                case 3:
                    await OnDoublesOnsiteWithdrawalDeadlineDate();
                    break;
            }
        }

        /// <summary>
        /// Fetches singles event details for a deadline sent as "yyyy-MM-dd". A group named
        /// "QUATEZO Tournaments", in any casing, fills the main list. Any other group fills the
        /// qualifying and challenger list, so a later such group replaces an earlier one. With no
        /// groups returned, the section keeps its previous lists and counts.
        /// </summary>
        private async Task GetSinglesWithdrawalsListAsync(MatchType matchType, DateTime selectedDate)
        {
            ActivityIndicator.IsBusy = true;
            try
            {
                SinglesTabSection.IsChallengerHeaderVisible = true;
                WithdrawalEventDetailResponse response = await _withdrawalService.GetWithdrawalDeadlineDateDetailsAsync(App.UserSession.PlayerId, matchType, selectedDate.ToString("yyyy-MM-dd"));
                // The current wall-clock time in the America/New_York zone, compared with the
                // deadline as a plain DateTime.
                var newYorkNow = ConvertTimeFromUtc(DateTime.UtcNow, FindSystemTimeZoneById("America/New_York"));
                if (response?.WithdrawalEventsDetails != null && response.WithdrawalEventsDetails.Any())
                {
                    foreach (var eventItem in response.WithdrawalEventsDetails)
                    {
                        foreach (var eventsDetails in eventItem.WithdrawalEvents)
                        {
                            // A withdraw switch is shown only while the selected deadline is still
                            // after New York now; a deadline earlier today hides it.
                            eventsDetails.IsWithdrawSwitchPresent = SinglesTabSection.SinglesDeadlineDate > newYorkNow;
                        }

                        if (string.Compare(eventItem.Group, "QUATEZO Tournaments", true) == 0)
                        {
                            // Sorted in place before assignment; the count message shows the
                            // group's total number of events.
                            eventItem.WithdrawalEvents.Sort(_quatezoEventsComparer);
                            SinglesTabSection.WithdrawalSinglesQUATEZOEventsDetails = eventItem.WithdrawalEvents;
                            SinglesTabSection.QUATEZOSinglesTournamentsCountMsg = $"{Localization.Resources.QuatezoTournamentsText.ToUpper()} ({eventItem.WithdrawalEvents.Count})";
                        }
                        else
                        {
                            eventItem.WithdrawalEvents.Sort(_quatezoChallengerEventsComparer);
                            SinglesTabSection.WithdrawalSinglesQUATEZOQualifyChallengerEventsDetails =
                                eventItem.WithdrawalEvents;
                            SinglesTabSection.QUATEZOSinglesQualifyChallengerTournamentsCountMsg =
                                $"{Localization.Resources.QuatezoQualifyinAndChallengerText.ToUpper()} ({eventItem.WithdrawalEvents?.Count})";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                ActivityIndicator.IsTryAgainButtonVisible = true;
                SinglesTabSection.IfTournamentsAvailable = false;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(e);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Same flow as singles for doubles, except on-site entries are removed and the challenger
        /// header is hidden.
        /// </summary>
        private async Task GetDoublesWithdrawalsListAsync(MatchType matchType, DateTime selectedDate)
        {
            ActivityIndicator.IsBusy = true;
            try
            {
                DoublesTabSection.IsChallengerHeaderVisible = false;
                WithdrawalEventDetailResponse response = await _withdrawalService.GetWithdrawalDeadlineDateDetailsAsync(App.UserSession.PlayerId,
                    matchType, selectedDate.ToString("yyyy-MM-dd"));
                var newYorkNow = ConvertTimeFromUtc(DateTime.UtcNow, FindSystemTimeZoneById("America/New_York"));
                if (response?.WithdrawalEventsDetails != null && response.WithdrawalEventsDetails.Any())
                {
                    foreach (var eventItem in response.WithdrawalEventsDetails)
                    {
                        foreach (var eventsDetails in eventItem.WithdrawalEvents)
                        {
                            // Switch visibility is set before on-site entries are dropped; it is
                            // set per event and does not depend on the filtering.
                            eventsDetails.IsWithdrawSwitchPresent = DoublesTabSection.DoublesDeadlineDate > newYorkNow;
                        }

                        // Events flagged IsDblOnSite belong to the on-site menu and are left out
                        // of this list and its count.
                        eventItem.WithdrawalEvents =
                            eventItem.WithdrawalEvents?.Where(k => !k.IsDblOnSite)?.ToList();
                        if (string.Compare(eventItem.Group, "QUATEZO Tournaments", true) == 0)
                        {
                            DoublesTabSection.WithdrawalDoublesQUATEZOEventsDetails =
                                eventItem.WithdrawalEvents;
                            // Sorted after assignment; both references are the same list, so the
                            // section's list is sorted in place.
                            DoublesTabSection.WithdrawalDoublesQUATEZOEventsDetails.Sort(_quatezoEventsComparer);
                            DoublesTabSection.QUATEZODoublesTournamentsCountMsg =
                                $"{Localization.Resources.QuatezoTournamentsText.ToUpper()} ({DoublesTabSection.WithdrawalDoublesQUATEZOEventsDetails.Count})";
                        }
                        else
                        {
                            DoublesTabSection.WithdrawalDoublesQUATEZOQualifyChallengerEventsDetails =
                                eventItem.WithdrawalEvents;
                            DoublesTabSection.WithdrawalDoublesQUATEZOQualifyChallengerEventsDetails.Sort(_quatezoChallengerEventsComparer);
                            DoublesTabSection.QUATEZODoublesQualifyChallengerTournamentsCountMsg =
                                $"{Localization.Resources.QuatezoQualifyinAndChallengerText.ToUpper()} ({DoublesTabSection.WithdrawalDoublesQUATEZOQualifyChallengerEventsDetails.Count})";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                ActivityIndicator.IsTryAgainButtonVisible = true;
                DoublesTabSection.IfDoubleTournamentsAvailable = false;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(e);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Resolves the on-site deadline and loads its details. The caller's date wins once and is
        /// then reset; otherwise the first Data entry's deadline is used. If Data is null or that
        /// deadline is null, the current local time is used. Nothing happens when the response is
        /// null.
        /// </summary>
        private async Task OnDoublesOnsiteWithdrawalDeadlineDate()
        {
            try
            {
                WithdrawalDeadlineDatesDoublesOnsite response = await _withdrawalService.GetDoublesOnsiteWithdrawalDeadlineDates(App.UserSession.PlayerId);
                if (response != null)
                {
                    if (_deadlineDateFromActivity.Year > 2000)
                    {
                        DoublesOnSiteTabSection.DoublesOnSiteDeadlineDate = _deadlineDateFromActivity;
                        _deadlineDateFromActivity = DateTime.MinValue;
                    }
                    else
                        DoublesOnSiteTabSection.DoublesOnSiteDeadlineDate =
                            response.Data?.First().DoublesOnsiteDeadline ?? DateTime.Now;
                    // The message is built from the section's property, so it shows whichever
                    // deadline was chosen above.
                    DoublesOnSiteTabSection.DeadlineDateMessage = $"{Localization.Resources.WithdrawalDeadlineText}: {DoublesOnSiteTabSection.DoublesOnSiteDeadlineDate:dd MMM yyyy}";
                    // The busy flag is managed by the details loader, which is why this method has
                    // no finally block.
                    await GetDoublesOnSiteWithdrawalsListAsync(DoublesOnSiteTabSection.DoublesOnSiteDeadlineDate);
                }
            }
            catch (Exception e)
            {
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                ActivityIndicator.ShowMessage = true;
                DoublesOnSiteTabSection.IfDoubleOnSiteTournamentsAvailable = false;
                PZTelemetryService.TrackException(e);
            }
        }

        /// <summary>
        /// Loads on-site event details for a deadline sent in the "s" sortable format, marking
        /// every event as an on-site entry. The availability flag is only ORed with true here, so
        /// any group with events makes the section available.
        /// </summary>
        private async Task GetDoublesOnSiteWithdrawalsListAsync(DateTime selectedDate)
        {
            ActivityIndicator.IsBusy = true;
            ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;
            try
            {
                WithdrawalEventDetailResponse response =
                    await _withdrawalService.GetDoublesOnsiteWithdrawalDeadlineDateDetailsAsync(
                        App.UserSession.PlayerId, selectedDate.ToString("s"));
                var newYorkNow = ConvertTimeFromUtc(DateTime.UtcNow, FindSystemTimeZoneById("America/New_York"));
                if (response?.WithdrawalEventsDetails != null && response.WithdrawalEventsDetails.Any())
                {
                    foreach (var eventItem in response.WithdrawalEventsDetails)
                    {
                        // Copies each group's events into a new list before the loop changes them.
                        eventItem.WithdrawalEvents = eventItem.WithdrawalEvents?.ToList();
                        DoublesOnSiteTabSection.IfDoubleOnSiteTournamentsAvailable |= eventItem.WithdrawalEvents.Any();
                        foreach (var eventsDetails in eventItem.WithdrawalEvents)
                        {
                            eventsDetails.IsDoublesOnSiteEntry = true;
                            // As for the other menus, the switch shows only while the on-site
                            // deadline is still after New York now.
                            eventsDetails.IsWithdrawSwitchPresent = DoublesOnSiteTabSection.DoublesOnSiteDeadlineDate > newYorkNow;
                        }

                        if (string.Compare(eventItem.Group, "QUATEZO Tournaments", true) == 0)
                        {
                            eventItem.WithdrawalEvents.Sort(_quatezoEventsComparer);
                            DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOEventsDetails = eventItem.WithdrawalEvents;
                            DoublesOnSiteTabSection.QUATEZODoublesOnSiteTournamentsCountMsg = $"{Localization.Resources.QuatezoTournamentsText.ToUpper()} ({eventItem.WithdrawalEvents?.Count})";
                        }
                        else
                        {
                            eventItem.WithdrawalEvents.Sort(_quatezoChallengerEventsComparer);
                            DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOQualifyChallengerEventsDetails = eventItem.WithdrawalEvents;
                            DoublesOnSiteTabSection.QUATEZODoublesOnSiteQualifyChallengerTournamentsCountMsg = $"{Localization.Resources.QuatezoQualifyinAndChallengerText.ToUpper()} ({eventItem.WithdrawalEvents?.Count})";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                DoublesOnSiteTabSection.IfDoubleOnSiteTournamentsAvailable = false;
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(e);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Turns off every withdraw toggle in the current menu's two lists; a list that was never
        /// loaded is null and skipped.
        /// </summary>
        private void OnCancelClickTapped(object sender, EventArgs e)
        {
            switch (CurrentMenu)
            {
                case 1:
                    SinglesTabSection.WithdrawalSinglesQUATEZOEventsDetails?.ForEach(item => item.IsWithdrawSwitchToggled = false);
                    SinglesTabSection.WithdrawalSinglesQUATEZOQualifyChallengerEventsDetails?.ForEach(item => item.IsWithdrawSwitchToggled = false);
                    break;
                case 2:
                    DoublesTabSection.WithdrawalDoublesQUATEZOEventsDetails?.ForEach(item => item.IsWithdrawSwitchToggled = false);
                    DoublesTabSection.WithdrawalDoublesQUATEZOQualifyChallengerEventsDetails?.ForEach(item => item.IsWithdrawSwitchToggled = false);
                    break;
                case 3:
                    DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOEventsDetails?.ForEach(item => item.IsWithdrawSwitchToggled = false);
                    DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOQualifyChallengerEventsDetails?.ForEach(item => item.IsWithdrawSwitchToggled = false);
                    break;
            }
        }

        /// <summary>
        /// Clears earlier errors, collects the toggled events and the tab's deadline, and opens the
        /// confirmation page.
        /// </summary>
        private async void OnSubmitClickTapped(object sender, EventArgs e)
        {
            DoublesTabSection.ShowErrorMessage = SinglesTabSection.ShowErrorMessage = false;
            List<WithdrawalEventDetail> withdrawals = GetUserWithdrawalsSelected(out int totalEventCount, out DateTime withdrawalDate);
            // The confirmation page is opened only when at least one event is toggled and the
            // eligibility rule passes.
            if (ValidateWithdrawals(withdrawals))
            {
                var wDetails = new WithdrawalConfirmInput()
                {
                    QUATEZOUserWithdrawalDetails = withdrawals,
                    WithdrawalTab = CurrentMenu,
                    TotalWithdrawalEvents = totalEventCount,
                    WithdrawalDeadlineDate = withdrawalDate
                };
                await NavigateToAsync(new WithdrawalConfirmPage(wDetails));
            }
        }

        /// <summary>
        /// Returns the toggled events of the current menu, main list first and then qualifying and
        /// challenger. totalEventCount counts every listed event, toggled or not: 3 main with 1
        /// toggled and 2 challenger with 1 toggled return 2 events and a total of 5. The date is
        /// the tab's deadline, or the current local time for any other menu.
        /// </summary>
        private List<WithdrawalEventDetail> GetUserWithdrawalsSelected(out int totalEventCount, out DateTime withdrawalDate)
        {
            totalEventCount = 0;
            withdrawalDate = DateTime.Now;
            var withdrawalEvents = new List<WithdrawalEventDetail>();
            switch (CurrentMenu)
            {
                case 1: //singles
                    if (SinglesTabSection.WithdrawalSinglesQUATEZOEventsDetails != null)
                    {
                        withdrawalEvents.AddRange(SinglesTabSection.WithdrawalSinglesQUATEZOEventsDetails.FindAll((item) => item.IsWithdrawSwitchToggled));
                    }

                    if (SinglesTabSection.WithdrawalSinglesQUATEZOQualifyChallengerEventsDetails != null)
                    {
                        withdrawalEvents.AddRange(SinglesTabSection.WithdrawalSinglesQUATEZOQualifyChallengerEventsDetails.FindAll((item) => item.IsWithdrawSwitchToggled));
                    }

                    totalEventCount = (SinglesTabSection.WithdrawalSinglesQUATEZOEventsDetails?.Count ?? 0) + (SinglesTabSection.WithdrawalSinglesQUATEZOQualifyChallengerEventsDetails?.Count ?? 0);
                    withdrawalDate = SinglesTabSection.SinglesDeadlineDate;
                    break;
                case 2: //doubles
                    if (DoublesTabSection.WithdrawalDoublesQUATEZOEventsDetails != null)
                    {
                        withdrawalEvents.AddRange(DoublesTabSection.WithdrawalDoublesQUATEZOEventsDetails.FindAll((item) => item.IsWithdrawSwitchToggled));
                    }

                    if (DoublesTabSection.WithdrawalDoublesQUATEZOQualifyChallengerEventsDetails != null)
                    {
                        withdrawalEvents.AddRange(DoublesTabSection.WithdrawalDoublesQUATEZOQualifyChallengerEventsDetails.FindAll((item) => item.IsWithdrawSwitchToggled));
                    }

                    totalEventCount = (DoublesTabSection.WithdrawalDoublesQUATEZOEventsDetails?.Count ?? 0) + (DoublesTabSection.WithdrawalDoublesQUATEZOQualifyChallengerEventsDetails?.Count ?? 0);
                    withdrawalDate = DoublesTabSection.DoublesDeadlineDate;
                    break;
                case 3: //doublesonsite
                    if (DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOEventsDetails != null)
                    {
                        withdrawalEvents.AddRange(DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOEventsDetails.FindAll((item) => item.IsWithdrawSwitchToggled));
                    }

                    if (DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOQualifyChallengerEventsDetails != null)
                    {
                        withdrawalEvents.AddRange(DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOQualifyChallengerEventsDetails.FindAll((item) => item.IsWithdrawSwitchToggled));
                    }

                    totalEventCount = (DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOEventsDetails?.Count ?? 0) + (DoublesOnSiteTabSection.WithdrawalDoublesOnSiteQUATEZOQualifyChallengerEventsDetails?.Count ?? 0);
                    withdrawalDate = DoublesOnSiteTabSection.DoublesOnSiteDeadlineDate;
                    break;
            }
            return withdrawalEvents;
        }

        /// <summary>
        /// With no toggled events, all three sections show the "selection not changed" message and
        /// the result is false. Otherwise the list goes through WithdrawalEligibilityRule, and its
        /// result and error text are copied to all three sections.
        /// </summary>
        private bool ValidateWithdrawals(List<WithdrawalEventDetail> withdrawals)
        {
            if (withdrawals == null || withdrawals.Count == 0)
            {
                DoublesTabSection.ShowErrorMessage = DoublesOnSiteTabSection.ShowErrorMessage = SinglesTabSection.ShowErrorMessage = true;
                DoublesTabSection.ErrorMessage = DoublesOnSiteTabSection.ErrorMessage = SinglesTabSection.ErrorMessage = Localization.Resources.EntrySelectionNotChangeMsg;
                return false;
            }

            var validatableWithdrawal = new ValidatableObject<List<WithdrawalEventDetail>>() { Value = withdrawals };
            validatableWithdrawal.Validations.Add(new WithdrawalEligibilityRule());
            bool result = validatableWithdrawal.Validate();

            DoublesTabSection.ShowErrorMessage = SinglesTabSection.ShowErrorMessage = DoublesOnSiteTabSection.ShowErrorMessage = !result;
            // A null error message becomes an empty string, so the sections never bind a null
            // message.
            DoublesOnSiteTabSection.ErrorMessage = DoublesTabSection.ErrorMessage = SinglesTabSection.ErrorMessage = validatableWithdrawal.ErrorMessage ?? string.Empty;

            return result;
        }

        /// <summary>
        /// Hides the error and reloads the selected menu through OnFilterMenuChanged; cached dates
        /// and events are reused, so only uncached data is fetched again.
        /// </summary>
        private async void OnRetryTapped(object sender, EventArgs e)
        {
            ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;
            await OnFilterMenuChanged(NavFilterControl.SelectedItem.Id);
        }

        /// <summary>
        /// Switches the open section back to its date list from cache without any service call or
        /// details reload. _deadlineDates is restored on the last line so item Ids point into the
        /// dates again.
        /// </summary>
        private void OnDeadlineDate_Tapped(object sender, EventArgs e)
        {
            if (matchType == MatchType.Singles)
            {
                // With no dates cached for this match type (none, or the call failed), the list is
                // left empty.
                SinglesTabSection.QuatezoSinglesFilterEventsItems = _allDeadLineDatesItemSource.GetValueOrDefault(matchType);
                SinglesTabSection.filterControl.TabIndex = 0;
                SinglesTabSection.FilterPopupTitle = Localization.Resources.ByDeadlineFilterText;
            }
            else
            {
                DoublesTabSection.QuatezoDoublesFilterEventsItems = _allDeadLineDatesItemSource.GetValueOrDefault(matchType);
                DoublesTabSection.filterControl.TabIndex = 0;
                DoublesTabSection.FilterPopupTitle = Localization.Resources.ByDeadlineFilterText;
            }
            // Null when this match type has no cached dates.
            _deadlineDates = _allDeadLineDates.GetValueOrDefault(matchType);
        }

        /// <summary>
        /// Switches the open section to its tournament list, fetching it when not cached. The
        /// filter tab index is set after the fetch, so the fetch and selection logic still see the
        /// previous tab.
        /// </summary>
        private async void OnTournamentName_Tapped(object sender, EventArgs e)
        {
            if (matchType == MatchType.Singles)
            {
                if (_allEventsItemSource.ContainsKey(matchType))
                {
                    SinglesTabSection.QuatezoSinglesFilterEventsItems = _allEventsItemSource[matchType];
                }
                else
                {
                    // Fetching fills _allEvents, which the last line of this method reads. If the
                    // fetch fails, that key is missing and the list is left empty.
                    await GetWithdrawalsTournamentsAsync(matchType);
                }

                SinglesTabSection.filterControl.TabIndex = 1;
                SinglesTabSection.FilterPopupTitle = Localization.Resources.ByTournamentNameText;
            }
            else
            {
                if (_allEventsItemSource.ContainsKey(matchType))
                {
                    DoublesTabSection.QuatezoDoublesFilterEventsItems = _allEventsItemSource[matchType];
                }
                else
                {
                    await GetWithdrawalsTournamentsAsync(matchType);
                }

                DoublesTabSection.filterControl.TabIndex = 1;
                DoublesTabSection.FilterPopupTitle = Localization.Resources.ByTournamentNameText;
            }
            _tournamentsList = _allEvents.GetValueOrDefault(matchType);
        }
    }
}
