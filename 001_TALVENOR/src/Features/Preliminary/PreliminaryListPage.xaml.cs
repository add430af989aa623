/*
 * Lets the user pick Singles or Doubles from a header filter menu, then a tournament, and shows
 * that tournament's preliminary list with a cut-off summary line. The constructor builds the
 * header menu and the singles event-type filter. OnAppearing selects the first menu item on first
 * show and calls OnFilterMenuChanged, which shows one tab section, loads its tournament events and
 * sends an audit entry. Singles events are split into tour, qualifying and challenger buckets, and
 * the chosen event type decides which bucket feeds the tournament filter. Choosing a tournament
 * stores its id and year, which the list loaders then read, and every loader reports progress,
 * empty results and errors through the shared ActivityIndicator.
 */
namespace TALVENOR.Features.Preliminary
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using TALVENOR.Controls;
    using TALVENOR.Features.Audit;
    using TALVENOR.Features.Localization;
    using TALVENOR.Features.Preliminary.Models;
    using TALVENOR.Features.Preliminary.Service;
    using TALVENOR.Framework;
    using TALVENOR.Models;
    using TALVENOR.Models.Enums;
    using TALVENOR.Utils;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Represents the Preliminary List page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreliminaryListPage : ContentBasePage
    {
        /// <summary>
        /// Resolved once in the constructor and used for all four fetches: singles events, doubles
        /// events, singles list and doubles list.
        /// </summary>
        private readonly IPreliminaryService _preliminaryService;
        /// <summary>
        /// Singles events sorted by display name. A non-empty value makes
        /// LoadSinglesTournamentEvents return at once, so after one successful fetch the events are
        /// not requested again for this page instance.
        /// </summary>
        private List<Event> _allSinglesEvents { get; set; }
        /// <summary>
        /// Tour bucket. All three buckets are rebuilt together in LoadSinglesTournamentEvents, and
        /// each event lands in exactly one of them.
        /// </summary>
        private ObservableRangeCollection<QUATEZOCheckMenuItem> _tourSinglsEvents { get; set; }
        private ObservableRangeCollection<QUATEZOCheckMenuItem> _qualifyingSinglsEvents { get; set; }
        /// <summary>
        /// OnEventTypeFilterSelected hands one of these bucket objects to the singles section as
        /// its tournament items.
        /// </summary>
        private ObservableRangeCollection<QUATEZOCheckMenuItem> _chSinglsEvents { get; set; }
        /// <summary>
        /// Header menu control, looked up in InitMenuNavigationBar and replaced by the sender in
        /// the tap handler. Its SelectedItem.Id decides singles versus doubles in
        /// OnTournamentFilterSelected and OnRetryTapped.
        /// </summary>
        private FilterTextHeaderControl _navFilterControl { get; set; }
        /// <summary>
        /// Year and id of the last chosen tournament. OnTournamentFilterSelected sets both before a
        /// list loader reads them; the id is kept as the text form of the item's integer Id.
        /// </summary>
        private int _eventYear;
        private string _eventId;
        /// <summary>
        /// Set by OnFilterMenuChanged before the events load, passed to GetPreliminariesEventsAsync
        /// and checked when building the singles cut-off text.
        /// </summary>
        private MatchType _matchType;

        /// <summary>
        /// Initializes a new instance of the <see cref="PreliminaryListPage"/> class.
        /// </summary>
        public PreliminaryListPage()
        {
            this.InitializeComponent();

            this._preliminaryService = ServiceLocator.Instance.Resolve<IPreliminaryService>();

            // The back button uses the dark arrow icon from the application resources, and its
            // command awaits the base page's OnBackPress.
            Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await this.OnBackPress())
            });

            // Must run before OnAppearing, which reads _navFilterControl.SelectedItem and would
            // fail if the control had not been found and stored yet.
            this.InitMenuNavigationBar();

            // Builds the event-type items now, because LoadSinglesTournamentEvents later passes
            // their first item to OnEventTypeFilterSelected.
            this.InitEventTypeFilter();
        }

        /// <summary>
        /// On Appearing.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // With no selected item, the first menu item (Singles) is selected and loaded. On
            // later appearances only a page-load audit is sent, since the loaded data and the
            // selection are kept.
            if (this._navFilterControl.SelectedItem == null)
            {
                this._navFilterControl.SelectedItem = this._navFilterControl.ItemsSource.FirstOrDefault();
                // OnFilterMenuChanged sends its own Singles or Doubles audit entry; the telemetry
                // name is reset to the general page name afterwards.
                await this.OnFilterMenuChanged(this._navFilterControl.SelectedItem.Id);
                this.PZTelemetryService.SetName("PreliminaryList", "PreliminaryList");

            }
            else
            {
                // Maps the selected menu id to the audit path segment. Any id other than Singles
                // or Doubles gives an empty segment, so the path ends in "PreliminaryList/".
                var preliminary = this._navFilterControl.SelectedItem.Id == (int)MatchType.Singles ? "Singles" : this._navFilterControl.SelectedItem.Id == (int)MatchType.Doubles ? "Doubles" : string.Empty;
                await this.PZTelemetryService.SendAuditInfo("PreliminaryList/" + preliminary, ActionType.PageLoad, LogType.Message, default);
            }
        }

        /// <summary>
        /// Two menu items whose ids are the MatchType values cast to int, which the switches in
        /// OnFilterMenuChanged and OnTournamentFilterSelected match on. Singles comes first and is
        /// flagged selected; Doubles is flagged as the last item.
        /// </summary>
        private void LoadMenu()
        {
            this._navFilterControl.ItemsSource = new ObservableRangeCollection<QUATEZOCheckMenuItem>()
                                           {
                                               new QUATEZOCheckMenuItem
                                               {
                                                   Id = (int)MatchType.Singles,
                                                   Title = Localization.Resources.SinglesText.ToUpper(),
                                                   IsSelected = true,
                                               },
                                               new QUATEZOCheckMenuItem
                                               {
                                                   Id = (int)MatchType.Doubles,
                                                   Title = Localization.Resources.DoublesText.ToUpper(),
                                                   IsLastItem = true,
                                               },
                                           };
        }

        /// <summary>
        /// Initialize the menu navigation bar.
        /// </summary>
        protected void InitMenuNavigationBar()
        {
            // The control is taken by name from the shell header template, and the rest of this
            // method configures it.
            this._navFilterControl = this.ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            // Converts the pixel height to device-independent units. Example: 2400 px at density 3
            // gives 800; Android subtracts 165 for a ListHeight of 635, other platforms subtract
            // 105 for 695.
            var height = (displayInfo.Height / displayInfo.Density);
            var statusBarHeight = Device.RuntimePlatform == Device.Android ? 165 : 105;
            // The cast drops any fraction of the height before the status bar height is
            // subtracted.
            this._navFilterControl.ListHeight = (int)height - statusBarHeight;
            this._navFilterControl.FilterHeaderTitle = Localization.Resources.PreliminaryListsTitle.ToUpper();
            this._navFilterControl.BorderColor = Color.Gray;
            // Has to precede the next line, which reads the first menu item's title as the initial
            // header text.
            this.LoadMenu();
            this._navFilterControl.FilterValue = this._navFilterControl.ItemsSource.FirstOrDefault().Title;
            this._navFilterControl.FilterControlSelectedTapped += this.NavFilterControl_FilterControlSelectedTapped;
        }

        /// <summary>
        /// Handles the selection in the filter menu.
        /// </summary>
        /// <param name="sender"> sender object. </param>
        /// <param name="e"> event argument e. </param>
        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            // Shows the busy indicator and hides any earlier message, reloads the content for the
            // chosen menu, then shows the chosen title in the header.
            this.ActivityIndicator.IsBusy = true;
            this.ActivityIndicator.ShowMessage = false;
            // The stored control is replaced with the sender, so later reads of SelectedItem use
            // the control that raised the tap.
            this._navFilterControl = sender as FilterTextHeaderControl;
            await this.OnFilterMenuChanged(this._navFilterControl.SelectedItem.Id);
            // The header text changes only after the load has finished.
            this._navFilterControl.FilterValue = this._navFilterControl.SelectedItem.Title;
            this.ActivityIndicator.IsBusy = false;
        }

        /// <summary>
        /// Three event-type items whose ids are EventType values, matched by the switch in
        /// OnEventTypeFilterSelected. Tour starts selected.
        /// </summary>
        private void InitEventTypeFilter()
        {
            this.SinglesTabSection.QUATEZOEventTypeFilterItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>()
                                           {
                                               new QUATEZOCheckMenuItem
                                               {
                                                   Id = (int)EventType.Tour,
                                                   Title = Localization.Resources.TourText.ToUpper(),
                                                   IsSelected = true,
                                               },
                                               new QUATEZOCheckMenuItem
                                               {
                                                   Id = (int)EventType.Qualifying,
                                                   Title = Localization.Resources.QualifyingText.ToUpper(),
                                                   IsSelected = false,
                                               },
                                               new QUATEZOCheckMenuItem
                                               {
                                                   Id = (int)EventType.Challenger,
                                                   Title = Localization.Resources.ChallengerText.ToUpper(),
                                                   IsSelected = false,
                                               },
                                           };

            // Picks the first item flagged IsSelected, which is Tour here.
            this.SinglesTabSection.EventTypeFilterSelectedItem = this.SinglesTabSection.QUATEZOEventTypeFilterItems.FirstOrDefault(fl => fl.IsSelected);
        }

        /// <summary>
        /// Hides both sections before showing one. An id matching neither case leaves both hidden,
        /// loads nothing and sends no audit.
        /// </summary>
        private async Task OnFilterMenuChanged(int currentMenu)
        {
            this.HideAllTabs();
            switch (currentMenu)
            {
                case (int)MatchType.Singles:
                    this.SinglesTabSection.IsVisible = true;
                    this._matchType = MatchType.Singles;
                    // Returns at once without a fetch when the singles events are already cached.
                    await this.LoadSinglesTournamentEvents();
                    this.PZTelemetryService.SetName("PreliminaryList", "Singles");
                    await this.PZTelemetryService.SendAuditInfo("PreliminaryList/Singles", ActionType.PageLoad, LogType.Message, default);
                    break;

                case (int)MatchType.Doubles:
                    this.DoublesTabSection.IsVisible = true;
                    this._matchType = MatchType.Doubles;
                    // Returns at once when the doubles section already holds tournament items.
                    await this.LoadDoublesTournamentEvents();
                    this.PZTelemetryService.SetName("PreliminaryList", "Doubles");
                    await this.PZTelemetryService.SendAuditInfo("PreliminaryList/Doubles", ActionType.PageLoad, LogType.Message, default);
                    break;
            }
        }

        private void HideAllTabs()
        {
            this.SinglesTabSection.IsVisible = false;
            this.DoublesTabSection.IsVisible = false;
        }

        /// <summary>
        /// Fetches every singles event with "all" for both filter arguments, then sorts and buckets
        /// them. A null or empty cache triggers a new fetch.
        /// </summary>
        private async Task LoadSinglesTournamentEvents()
        {
            if (this._allSinglesEvents != null && this._allSinglesEvents.Any())
            {
                return;
            }

            try
            {
                this.ActivityIndicator.IsBusy = true;
                // The chained assignment sets ShowMessage and IsTryAgainButtonVisible to false
                // together.
                this.ActivityIndicator.IsTryAgainButtonVisible = this.ActivityIndicator.ShowMessage = false;
                var preliminarySinglesData = await this._preliminaryService.GetPreliminariesEventsAsync(this._matchType, "all", "all");

                if (preliminarySinglesData != null)
                {
                    if (preliminarySinglesData?.PreliminaryDataEvents != null)
                    {
                        // Sorting by display name before bucketing keeps each bucket in
                        // alphabetical order.
                        this._allSinglesEvents = preliminarySinglesData.PreliminaryDataEvents.OrderBy(k => k.EventDisplayName).ToList();
                        this._chSinglsEvents = new ObservableRangeCollection<QUATEZOCheckMenuItem>();
                        this._tourSinglsEvents = new ObservableRangeCollection<QUATEZOCheckMenuItem>();
                        this._qualifyingSinglsEvents = new ObservableRangeCollection<QUATEZOCheckMenuItem>();
                        // Order of checks matters: IsQualifying wins first, then an EventType of
                        // "ch", else tour. Example: a qualifying event whose type is "CH" goes
                        // only to the qualifying bucket.
                        this._allSinglesEvents.ForEach(k =>
                        {
                            var quatezoCheckMenuItem = new QUATEZOCheckMenuItem
                            {
                                Id = k.EventId,
                                EventYear = k.EventYear,
                                Title = k.EventDisplayName.ToUpper(),
                            };

                            if (k.IsQualifying)
                            {
                                this._qualifyingSinglsEvents.Add(quatezoCheckMenuItem);
                                return;
                            }

                            // The comparison ignores case, so "ch", "Ch" and "CH" all count as
                            // challenger.
                            if (string.Compare(k.EventType, "ch", true) == 0)
                            {
                                this._chSinglsEvents.Add(quatezoCheckMenuItem);
                                return;
                            }

                            this._tourSinglsEvents.Add(quatezoCheckMenuItem);
                        });

                        // Applies the first event-type item (Tour) to fill the tournament filter,
                        // then returns early so the empty message below is skipped.
                        this.OnEventTypeFilterSelected(this.SinglesTabSection.QUATEZOEventTypeFilterItems.FirstOrDefault());
                        return;
                    }
                }

                // Reached when the response or its event list is null.
                this.ActivityIndicator.Message = Localization.Resources.EmptyMsg.ToUpper();
                this.ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                this.ActivityIndicator.ShowMessage = true;
            }
            catch (Exception ex)
            {
                // Showing the retry button lets OnRetryTapped rerun the load.
                this.ActivityIndicator.IsTryAgainButtonVisible = true;
                this.ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                this.ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                this.ActivityIndicator.ShowMessage = true;
                this.PZTelemetryService.TrackException(ex);
            }
            finally
            {
                // Runs on every path, including the early return after a successful load.
                this.ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Fetches the list for the stored event year and id, takes its first entry and builds
        /// CutOffsStr before handing the entry to the singles section.
        /// </summary>
        private async Task LoadSinglesPreliminaryList()
        {
            try
            {
                this.ActivityIndicator.IsBusy = true;
                this.ActivityIndicator.IsTryAgainButtonVisible = this.ActivityIndicator.ShowMessage = false;
                var preliminarySinglesData = await this._preliminaryService.GetSinglesPreliminaryListAsync(this._eventYear, this._eventId);

                if (preliminarySinglesData?.PreliminaryDataList != null)
                {
                    var preliminaryResponse = preliminarySinglesData.PreliminaryDataList.FirstOrDefault();
                    // Static flag on PreliminaryData, so its value is shared by every instance and
                    // reflects whichever list loaded last.
                    PreliminaryData.IsDoubles = false;

                    // Cleared first, so when _matchType is not Singles the cut-off text stays
                    // empty.
                    preliminaryResponse.CutOffsStr = string.Empty;
                    if (preliminaryResponse.DrawBreakdownSingles != null)
                    {
                        if (this._matchType.Equals(MatchType.Singles))
                        {
                            if (!string.IsNullOrEmpty(preliminaryResponse.MDS))
                            {
                                if (!string.IsNullOrEmpty(preliminaryResponse.QS))
                                {
                                    // Example: with MDS "120" and QS "250" the text is the MDS
                                    // label, " 120 ", the QS label and " 250 ", ending in a space.
                                    preliminaryResponse.CutOffsStr = Localization.Resources.MDSText + " " + preliminaryResponse.MDS + " " + Localization.Resources.QSText + " " + preliminaryResponse.QS + " ";
                                }
                                else
                                {
                                    preliminaryResponse.CutOffsStr = Localization.Resources.MDSText + " " + preliminaryResponse.MDS + " ";
                                }
                            }
                            else
                            {
                                // With a draw breakdown but no MDS value the literal "New Event"
                                // is used.
                                preliminaryResponse.CutOffsStr = "New Event";
                            }
                        }
                    }
                    else
                    {
                        // Without a draw breakdown the entry's own Empty value is used as the
                        // cut-off text.
                        preliminaryResponse.CutOffsStr = preliminaryResponse.Empty;
                    }

                    this.SinglesTabSection.PreliminaryDetails = preliminaryResponse;
                    this.SinglesTabSection.IsPreliminarySinglesEventSelected = true;
                    return;
                }

                this.ActivityIndicator.Message = Localization.Resources.EmptyMsg.ToUpper();
                this.ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                // Clears the selected flag on the empty path as well as the error path.
                this.SinglesTabSection.IsPreliminarySinglesEventSelected = false;
                this.ActivityIndicator.ShowMessage = true;
            }
            catch (Exception ex)
            {
                this.ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                this.ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                this.SinglesTabSection.IsPreliminarySinglesEventSelected = false;
                this.ActivityIndicator.IsTryAgainButtonVisible = true;
                this.ActivityIndicator.ShowMessage = true;
                this.PZTelemetryService.TrackException(ex);
            }
            finally
            {
                this.ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// The cache check is on the section's own item collection. The fetch passes "Tour" from
        /// EventType.Tour.ToString() as the third argument, where singles passes "all".
        /// </summary>
        private async Task LoadDoublesTournamentEvents()
        {
            if (this.DoublesTabSection.QUATEZOTournamentDoublesFilterItems != null && this.DoublesTabSection.QUATEZOTournamentDoublesFilterItems.Any())
            {
                return;
            }

            try
            {
                this.ActivityIndicator.IsBusy = true;
                this.ActivityIndicator.IsTryAgainButtonVisible = this.ActivityIndicator.ShowMessage = false;
                var preliminaryDoublesData = await this._preliminaryService.GetPreliminariesEventsAsync(this._matchType, "all", EventType.Tour.ToString());

                if (preliminaryDoublesData != null)
                {
                    if (preliminaryDoublesData?.PreliminaryDataEvents != null)
                    {
                        // Each event becomes a menu item, and the items are sorted by their
                        // uppercased title.
                        var outPut = preliminaryDoublesData.PreliminaryDataEvents.Select(k => new QUATEZOCheckMenuItem
                        {
                            Id = k.EventId,
                            EventYear = k.EventYear,
                            Title = k.EventDisplayName.ToUpper(),
                        }).OrderBy(x => x.Title).ToList();
                        this.DoublesTabSection.QUATEZOTournamentDoublesFilterItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>(outPut);
                        // Placeholder with Id 0. OnRetryTapped only reloads a list for an item
                        // whose Id is above 0, so the placeholder never triggers a list load.
                        this.DoublesTabSection.TournamentDoublesFilterSelectedItem = new QUATEZOCheckMenuItem { Id = 0, Title = Localization.Resources.SelectATournament.ToUpper() };
                        return;
                    }
                }

                // Unlike the other loaders, this empty message is not uppercased.
                this.ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                this.ActivityIndicator.Message = Localization.Resources.EmptyMsg;
                this.ActivityIndicator.ShowMessage = true;
            }
            catch (Exception ex)
            {
                this.ActivityIndicator.IsTryAgainButtonVisible = true;
                this.ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                this.ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                this.ActivityIndicator.ShowMessage = true;
                this.PZTelemetryService.TrackException(ex);
            }
            finally
            {
                this.ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Doubles counterpart of LoadSinglesPreliminaryList, using the MDD and QD values and the
        /// doubles draw breakdown.
        /// </summary>
        private async Task LoadDoublesPreliminaryList()
        {
            try
            {
                this.ActivityIndicator.IsBusy = true;
                this.ActivityIndicator.IsTryAgainButtonVisible = this.ActivityIndicator.ShowMessage = false;
                var preliminaryDoublesData = await this._preliminaryService.GetDoublesPreliminaryListAsync(this._eventYear, this._eventId);

                if (preliminaryDoublesData?.PreliminaryDataList != null)
                {
                    var preliminaryResponse = preliminaryDoublesData.PreliminaryDataList.FirstOrDefault();
                    // Sets the shared static flag to doubles mode.
                    PreliminaryData.IsDoubles = true;

                    preliminaryResponse.CutOffsStr = string.Empty;
                    if (preliminaryResponse.DrawBreakdownDoubles != null)
                    {
                        if (!string.IsNullOrEmpty(preliminaryResponse.MDD))
                        {
                            if (!string.IsNullOrEmpty(preliminaryResponse.QD))
                            {
                                // Example: MDD "64" and QD "128" give the MDD label, " 64 ", the
                                // QD label and " 128", with no trailing space.
                                preliminaryResponse.CutOffsStr = Localization.Resources.MDDText + " " + preliminaryResponse.MDD + " " + Localization.Resources.QDText + " " + preliminaryResponse.QD;
                            }
                            else
                            {
                                preliminaryResponse.CutOffsStr = Localization.Resources.MDDText + " " + preliminaryResponse.MDD + " ";
                            }
                        }
                        else
                        {
                            // A draw breakdown without an MDD value gives the literal "New Event".
                            preliminaryResponse.CutOffsStr = "New Event";
                        }
                    }
                    else
                    {
                        preliminaryResponse.CutOffsStr = preliminaryResponse.Empty;
                    }

                    this.DoublesTabSection.PreliminaryDoubleInfo = preliminaryResponse;
                    this.DoublesTabSection.IsPreliminaryDoublesEventSelected = true;
                    return;
                }

                this.ActivityIndicator.Message = Localization.Resources.EmptyMsg.ToUpper();
                this.ActivityIndicator.MessageType = MessageTypes.InformationMsg;
                this.DoublesTabSection.IsPreliminaryDoublesEventSelected = false;
                this.ActivityIndicator.ShowMessage = true;
            }
            catch (Exception ex)
            {
                this.ActivityIndicator.IsTryAgainButtonVisible = true;
                this.ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                this.DoublesTabSection.IsPreliminaryDoublesEventSelected = false;
                this.ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                this.ActivityIndicator.ShowMessage = true;
                this.PZTelemetryService.TrackException(ex);
            }
            finally
            {
                this.ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Records the chosen event type and swaps in the matching bucket. An id outside the three
        /// cases keeps whatever items the section had before.
        /// </summary>
        private void OnEventTypeFilterSelected(QUATEZOCheckMenuItem filterOptionSelected)
        {
            this.SinglesTabSection.EventTypeFilterSelectedItem = filterOptionSelected;
            switch (filterOptionSelected.Id)
            {
                case (int)EventType.Tour:
                    this.SinglesTabSection.QUATEZOTournamentSinglesFilterItems = this._tourSinglsEvents;
                    break;
                case (int)EventType.Qualifying:
                    this.SinglesTabSection.QUATEZOTournamentSinglesFilterItems = this._qualifyingSinglsEvents;
                    break;

                case (int)EventType.Challenger:
                    this.SinglesTabSection.QUATEZOTournamentSinglesFilterItems = this._chSinglsEvents;
                    break;
            }

            // Cleared on every type change, so the section is no longer flagged as showing a
            // chosen tournament's list.
            this.SinglesTabSection.IsPreliminarySinglesEventSelected = false;
            // Count through ?. gives null when no bucket is set yet, and the comparison is then
            // false, so the empty path runs.
            if (this.SinglesTabSection.QUATEZOTournamentSinglesFilterItems?.Count > 0)
            {
                this.SinglesTabSection.ShowTournamentFilter = true;
                // Resets the tournament choice to the Id 0 placeholder and hides any message.
                this.SinglesTabSection.TournamentSinglesFilterSelectedItem = new QUATEZOCheckMenuItem { Id = 0, Title = Localization.Resources.SelectATournament.ToUpper() };
                this.ActivityIndicator.ShowMessage = false;
                return;
            }

            // No tournaments of this type: the tournament filter is hidden and an information
            // message is shown instead.
            this.SinglesTabSection.ShowTournamentFilter = false;
            this.ActivityIndicator.Message = Localization.Resources.EmptyMsg.ToUpper();
            this.ActivityIndicator.MessageType = MessageTypes.InformationMsg;
            this.ActivityIndicator.ShowMessage = true;
        }

        /// <summary>
        /// On Tournament Filter Selected.
        /// </summary>
        /// <param name="filterOptionSelected"> the selected tournament filter option. </param>
        public async void OnTournamentFilterSelected(QUATEZOCheckMenuItem filterOptionSelected)
        {
            // Stored before either loader runs, since both loaders read these two fields.
            this._eventId = filterOptionSelected.Id.ToString();
            this._eventYear = filterOptionSelected.EventYear;

            // Branches on the header menu's selection rather than on _matchType.
            switch (this._navFilterControl.SelectedItem.Id)
            {
                case (int)MatchType.Singles:
                    this.SinglesTabSection.TournamentSinglesFilterSelectedItem = filterOptionSelected;
                    await this.LoadSinglesPreliminaryList();
                    break;

                case (int)MatchType.Doubles:
                    this.DoublesTabSection.TournamentDoublesFilterSelectedItem = filterOptionSelected;
                    await this.LoadDoublesPreliminaryList();
                    break;
            }
        }

        private void OnTournamentFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            // OnTournamentFilterSelected is async void, so this handler returns before the list
            // has loaded.
            this.OnTournamentFilterSelected(e.QUATEZOCheckMenuItem);
        }

        private void OnSingleEventTypeFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            this.OnEventTypeFilterSelected(e.QUATEZOCheckMenuItem);
        }

        /// <summary>
        /// Clears the message and reruns the menu load, which does nothing when the events are
        /// cached. It then reloads the list when a real tournament is selected.
        /// </summary>
        private async void OnRetryTapped(object sender, EventArgs e)
        {
            this.ActivityIndicator.IsTryAgainButtonVisible = this.ActivityIndicator.ShowMessage = false;
            await this.OnFilterMenuChanged(this._navFilterControl.SelectedItem.Id);
            // A Singles menu id reads the singles section's choice; any other id reads the doubles
            // section's choice.
            var selectedItem = this._navFilterControl.SelectedItem.Id == (int)MatchType.Singles ? this.SinglesTabSection.TournamentSinglesFilterSelectedItem : this.DoublesTabSection.TournamentDoublesFilterSelectedItem;

            // The Id 0 placeholder and a null choice are skipped, so only a real tournament is
            // reloaded.
            if (selectedItem != null && selectedItem.Id > 0)
            {
                this.OnTournamentFilterSelected(selectedItem);
            }
        }
    }
}
