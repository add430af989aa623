/*
 * Shows a player's entry activities in three tabs (singles, doubles and doubles on site), chosen
 * from a filter menu in the shell header. The first appearance, a menu tap and a retry all go
 * through OnFilterMenuChanged. It records the menu id in _currentMenu, shows the matching tab,
 * loads its data from the entry activity service and sends telemetry. Both doubles tabs share one
 * doubles response, cached with a JSON snapshot. SetActivityResponseData filters and flags the
 * objects it receives in place, using _currentMenu, and it also sets the empty message on the
 * status grid.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Activity.Models;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Common;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Activity
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryActivitiesPage : ContentBasePage
    {
        readonly IEntryActivityService _entryActivityService;
        /// <summary>
        /// Menu id of the tab being loaded; SetActivityResponseData reads it to decide which entry
        /// activities to keep.
        /// </summary>
        int _currentMenu;
        /// <summary>
        /// Last doubles response from the service, reused by the doubles-on-site tab when that tab
        /// is not forced to refetch.
        /// </summary>
        ActivityDataResponse _availableDoublesResponse;
        /// <summary>
        /// JSON taken right after the fetch, before SetActivityResponseData filters the objects, so
        /// deserializing it gives an unfiltered copy.
        /// </summary>
        string _doublesJson;

        /// <summary>
        /// Looked up from the header template in InitMenuNavigationBar, then replaced by the event
        /// sender whenever a menu item is tapped.
        /// </summary>
        public FilterTextHeaderControl _navFilterControl { get; set; }
        /// <summary>
        /// InitMenuNavigationBar runs here because OnAppearing dereferences _navFilterControl and
        /// its items.
        /// </summary>
        public EntryActivitiesPage()
        {
            InitializeComponent();
            _entryActivityService = ServiceLocator.Instance.Resolve<IEntryActivityService>();

            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => { await OnBackPress(); })
            });

            InitMenuNavigationBar();
        }
        /// <summary>
        /// On first appearance nothing is selected yet, so the first menu item is selected and
        /// loaded; later appearances keep the loaded data and only send a page-load audit for the
        /// current title.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (_navFilterControl.SelectedItem == null)
            {
                _navFilterControl.SelectedItem = _navFilterControl.ItemsSource.FirstOrDefault();
                await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            }
            else
            {
                await PZTelemetryService.SendAuditInfo("EntryActivity/" + _navFilterControl.SelectedItem.Title, ActionType.PageLoad, LogType.Message, 0);
            }

            PZTelemetryService.SetName("EntryActivity", "EntryActivity");
        }

        protected void InitMenuNavigationBar()
        {
            _navFilterControl = ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");

            DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            // Converts pixels to device-independent units, e.g. 2400 px at density 3 gives 800.
            double displayHeight = mainDisplayInfo.Height / mainDisplayInfo.Density;
            // With 800 units, Android gets a list height of 800 - 165 = 635, other platforms 800 -
            // 105 = 695.
            int adjustedHeight = Device.RuntimePlatform == Device.Android ? 165 : 105;

            _navFilterControl.ListHeight = (int)displayHeight - adjustedHeight;
            _navFilterControl.FilterHeaderTitle = Localization.Resources.EntryActivityTitle.ToUpper();
            _navFilterControl.BorderColor = Color.Gray;
            _navFilterControl.ItemsSource = QUATEZOMenuGenerator.GetEntriesNavigationMenu();
            // The header first shows the first menu item's title; the tap handler later updates it
            // to the chosen title.
            _navFilterControl.FilterValue = _navFilterControl.ItemsSource.FirstOrDefault().Title;
            _navFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;

        }
        /// <summary>
        /// Marks the grid busy and clears any old message, loads the tapped item, then updates the
        /// header text to match.
        /// </summary>
        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            ActivityStatusGridName.IsBusy = true;
            ActivityStatusGridName.ShowMessage = false;
            _navFilterControl = sender as FilterTextHeaderControl;
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            _navFilterControl.FilterValue = _navFilterControl.SelectedItem.Title;
            ActivityStatusGridName.IsBusy = false;
        }
        private async Task OnFilterMenuChanged(int currentMenu)
        {
            // Tabs are hidden first so only the tab for the new id becomes visible.
            HideAllTabs();
            ActivityStatusGridName.ShowMessage = ActivityStatusGridName.IsTryAgainButtonVisible = false;
            try
            {
                //Load current tab & details
                _currentMenu = currentMenu;
                ActivityStatusGridName.IsBusy = true;
                // Menu ids are 1 Singles, 2 Doubles and 3 DoublesOnSite (the tab the cards pass on); an
                // id matching none of them leaves every tab hidden.
                switch (_currentMenu)
                {
                    case 1: //Singles
                        SinglesTabSection.IsVisible = true;
                        await GetSinglesActivityListAsync();
                        PZTelemetryService.SetName("EntryActivity", "Singles");
                        await PZTelemetryService.SendAuditInfo("EntryActivity/Singles", ActionType.PageLoad, LogType.Message, 0);
                        break;

                    case 2: //Doubles
                        DoublesTabSection.IsVisible = true;
                        await GetDoublesActivityListAsync(true);
                        PZTelemetryService.SetName("EntryActivity", "Doubles");
                        await PZTelemetryService.SendAuditInfo("EntryActivity/Doubles", ActionType.PageLoad, LogType.Message, 0);
                        break;

                    case 3: //DoublesOnSite
                        DoublesOnSiteTabSection.IsVisible = true;
                        await GetDoublesActivityListAsync(false);
                        PZTelemetryService.SetName("EntryActivity", "DoublesOnSite");
                        await PZTelemetryService.SendAuditInfo("EntryActivity/DoublesOnSite", ActionType.PageLoad, LogType.Message, 0);
                        break;
                }
            }
            finally
            {
                // Clears the busy state even if a telemetry call throws, since the loaders catch
                // only their own fetch errors.
                ActivityStatusGridName.IsBusy = false;
            }
        }

        /// <summary>
        /// Walks every date group and event card. Singles keeps all entry activities, doubles keeps
        /// those not on site and doubles on site keeps only those on site. Kept activities are
        /// collected only to test for emptiness. The same objects are then returned as
        /// details.Data, or null with the empty message shown when nothing was kept.
        /// </summary>
        private List<ActivityResponse> SetActivityResponseData(ActivityDataResponse details)
        {
            var EntryActivity = new List<EntryActivity>();
            details?.Data.ForEach(eventObj =>
            {
                if (eventObj == null) return;
                eventObj.Event.ToList().ForEach(obj =>
                {
                    if (_currentMenu != 1) //not Singles
                    {
                        // Set for both doubles tabs, never for singles.
                        obj.HasDouble = true;
                        if (_currentMenu == 2) //Doubles
                        {
                            obj.EntryActivities = obj.EntryActivities.Where(k => !k.IsDoublesOnSite)?.ToList();
                            EntryActivity.AddRange(obj.EntryActivities);
                        }
                        else
                        {
                            obj.EntryActivities = obj.EntryActivities.Where(k => k.IsDoublesOnSite)?.ToList();
                            EntryActivity.AddRange(obj.EntryActivities);
                        }
                    }
                    else
                    {
                        EntryActivity.AddRange(obj.EntryActivities.ToList());
                    }

                    if (obj.EntryActivities != null && obj.EntryActivities.Any())
                    {
                        // The first activity of each card is flagged as the last list item.
                        obj.EntryActivities.FirstOrDefault().IsLastListItem = true;

                        if (obj.WithdrawalDeadlineDate != null)
                        {
                            // The withdrawal button is shown only when the withdrawal deadline is
                            // now or later and the first activity's status is not "W" in any case;
                            // otherwise the flag keeps whatever value it had.
                            if (DateTime.Compare(Convert.ToDateTime(obj.WithdrawalDeadlineDate), DateTime.UtcNow) >= 0)
                            {
                                obj.IsWithdrawalButtonVisible = !string.Equals(obj.EntryActivities.FirstOrDefault().EntryStatus, "W", StringComparison.OrdinalIgnoreCase);
                            }
                        }
                    }

                    // A missing deadline becomes DateTime.MinValue, which is always earlier than
                    // now, so enter/modify is hidden for it.
                    obj.IsEnterModifyButtonVisible = obj.DeadlineDate.GetValueOrDefault(DateTime.MinValue) < DateTime.UtcNow ? false : true;
                    obj.EventDate = eventObj.EventDate;
                    // Records which tab the card belongs to (1, 2 or 3).
                    obj.MatchTypeTab = _currentMenu;

                    // For event id 8888 both action buttons are hidden, overriding the checks
                    // above.
                    if (obj.EventId.Equals((short)8888))
                    {
                        obj.IsWithdrawalButtonVisible = false;
                        obj.IsEnterModifyButtonVisible = false;
                    }
                });

                //Remove cards which have no entry activity
                eventObj.Event = eventObj.Event.Where(k => k.EntryActivities.ToList().Count > 0).ToList();
            });

            // EntryActivity is created above and never null, so only emptiness decides the branch.
            if (EntryActivity != null && EntryActivity.Any())
            {
                MsgLabel.IsVisible = true;
                ActivityStatusGridName.ShowMessage = false;
                ActivityStatusGridName.IsTryAgainButtonVisible = false;
                return details?.Data;
            }
            else
            {
                MsgLabel.IsVisible = false;
                ActivityStatusGridName.IsTryAgainButtonVisible = false;
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                ActivityStatusGridName.Message = Localization.Resources.EmptyMsg;
            }

            return null;
        }

        /// <summary>
        /// The non-short-circuit | still fetches when either there is no cached response or a
        /// refetch is forced; the doubles menu forces it and the on-site menu does not.
        /// </summary>
        private async Task GetDoublesActivityListAsync(bool isForced =false)
        {
            try
            {
                if (_availableDoublesResponse == null | isForced)
                {
                    _availableDoublesResponse = await _entryActivityService.GetEntryActivitiesAsync(App.UserSession.PlayerId, MatchType.Doubles);
                    // The snapshot is serialized before any filtering, so it holds all activities,
                    // both on site and not.
                    _doublesJson = JsonSerializer.Serialize(_availableDoublesResponse);
                }

                //Doubles 
                if (_availableDoublesResponse != null)
                {
                    if (_currentMenu == 2) //Doubles
                    {
                        // Doubles filters the cached object in place, which is safe only because
                        // this menu always refetches.
                        DoublesTabSection.ActivityDoublesResponseData = SetActivityResponseData(_availableDoublesResponse);
                    }
                    else
                    {
                        // Doubles on site works on a fresh copy from the snapshot, so the doubles
                        // filtering done earlier on the cached object cannot remove on-site
                        // activities.
                        var clonedObj = JsonSerializer.Deserialize<ActivityDataResponse>(_doublesJson);
                        DoublesOnSiteTabSection.ActivityDoublesOnsiteResponseData = SetActivityResponseData(clonedObj);
                    }
                }
                else
                {
                    ActivityStatusGridName.IsTryAgainButtonVisible = false;
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                    ActivityStatusGridName.Message = Localization.Resources.EmptyMsg;
                }

            }
            catch (Exception ex)
            {
                // A failed fetch shows the error message with the retry button, which calls
                // OnRetryTapped.
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.IsTryAgainButtonVisible = true;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
        }

        /// <summary>
        /// Singles has no cache and fetches from the service on every load.
        /// </summary>
        private async Task GetSinglesActivityListAsync()
        {
            try
            {
                //Singles
                var SinglesResponse = await _entryActivityService.GetEntryActivitiesAsync(App.UserSession.PlayerId, MatchType.Singles);
                if (SinglesResponse != null)
                {
                    SinglesTabSection.ActivitySinglesResponseData = SetActivityResponseData(SinglesResponse);
                }
                else
                {
                    ActivityStatusGridName.IsTryAgainButtonVisible = false;
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                    ActivityStatusGridName.Message = Localization.Resources.EmptyMsg;
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.IsTryAgainButtonVisible = true;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
        }
        private void HideAllTabs()
        {
            SinglesTabSection.IsVisible = false;
            DoublesTabSection.IsVisible = false;
            DoublesOnSiteTabSection.IsVisible = false;
        }

        /// <summary>
        /// Reloads whatever menu item is currently selected, through the same path as a menu tap.
        /// </summary>
        private async void OnRetryTapped(object sender, EventArgs e)
        {
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
        }
    }
}
