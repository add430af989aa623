/*
 * Code-behind for a contacts page that shows one of up to five content sections (player relations,
 * medical services, council and board documents, directories, FAQs), chosen from a filter menu in
 * the shell header. Switching the menu goes through OnFilterMenuChanged, which hides every
 * section, shows the chosen one and calls its loader only when that section has no cached data or
 * a refresh is in progress. Each loader fetches from IContactsService, stores the result in a
 * field that acts as the cache, hands it to the section control and reports empty or failed
 * results through the shared ActivityStatusGridName overlay. Pull-to-refresh and the "theme"
 * message both set RefreshViewName.IsRefreshing before re-entering OnFilterMenuChanged, which is
 * what forces a reload past the cache checks. Which menu entries exist depends on the session
 * role, decided once in InitFilterMenus.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Contacts.Models;
using TALVENOR.Features.Contacts.Service;
using TALVENOR.Framework;
using TALVENOR.Framework.Authorization;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TALVENOR.Features.Contacts
{
    public partial class ContactsPage : ContentBasePage
    {
        /// <summary>
        /// Each list below starts empty and the two content objects start null; OnFilterMenuChanged
        /// treats an empty list or a null object as "not loaded yet".
        /// </summary>
        private readonly IContactsService _contactsService;
        private List<Resource> _contacts;
        private CouncilAndBoardContent _councilAndBoardData;
        private DirectoriesContent _directoriesContent;
        private List<Resource> _medicalServiceContacts;
        private List<Faq> _faqs;
        private List<Document> _documents;
        /// <summary>
        /// Filter control from the shell header, found in InitMenuNavigationBar; OnAppearing,
        /// OnRefreshing and the theme handler all read its SelectedItem, so it must be resolved in
        /// the constructor before any of them run.
        /// </summary>
        private FilterTextHeaderControl _navFilterControl { get; set; }

        public ContactsPage()
        {
            InitializeComponent();
            _contactsService = ServiceLocator.Instance.Resolve<IContactsService>();
            _contacts = new List<Resource>();
            _medicalServiceContacts = new List<Resource>();
            _faqs = new List<Faq>();
            _documents = new List<Document>();

            // Replaces the shell back button with a themed icon and routes it to OnBackPress, the
            // same path BackCloseButton_Clicked uses.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior()
            {
                IconOverride = Application.Current.Resources["BackArrowIconDark"] as FontImageSource,
                Command = new Command(async () => await OnBackPress())
            });

            // Runs after the lists are created and before the theme subscription, so the filter
            // control and its menu exist by the time any handler reads them.
            InitMenuNavigationBar();

            // On a "theme" message from App, the current section is reloaded; IsRefreshing is
            // raised first so the cache checks in OnFilterMenuChanged are bypassed and the section
            // rebuilds with the new theme.
            MessagingCenter
                .Instance
                .Subscribe<App>(this, "theme", async (sender) =>
                {
                    RefreshViewName.IsRefreshing = true;
                    await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
                    RefreshViewName.IsRefreshing = false;
                });
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // SelectedItem is null only on the first appearance: the first menu entry is selected
            // and loaded. On later appearances the cached section stays as it is and only the
            // audit page-load event is sent.
            if (_navFilterControl.SelectedItem == null)
            {
                _navFilterControl.SelectedItem = _navFilterControl.ItemsSource.FirstOrDefault();
                await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            }
            else
            {
                await PZTelemetryService.SendAuditInfo($"Contacts/{_navFilterControl.SelectedItem.Title}", ActionType.PageLoad, LogType.Message);
            }           
        }

        protected void InitMenuNavigationBar()
        {
            _navFilterControl = ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            // Converts the pixel height to device-independent units, e.g. 2400 px at density 3.0
            // gives 800; on Android the list height is then 800 - 165 = 635, on other platforms
            // 800 - 105 = 695.
            var height = displayInfo.Height / displayInfo.Density;
            var marginPadding = Device.RuntimePlatform == "Android" ? 165 : 105;
            _navFilterControl.ListHeight = (int)height - marginPadding;
            _navFilterControl.FilterHeaderTitle = Features.Localization.Resources.ContactText.ToUpper();
            _navFilterControl.BorderColor = Color.Gray;
            // Fills ItemsSource, so it must come before FilterValue is read from the first item.
            InitFilterMenus();
            _navFilterControl.FilterValue = _navFilterControl.ItemsSource.FirstOrDefault().Title;
            // Subscribed once here; every later menu choice arrives through this handler.
            _navFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;
        }

        /// <summary>
        /// Shows the busy overlay and clears any earlier empty or error message before loading the
        /// chosen section, then copies the chosen title into the header's displayed value.
        /// </summary>
        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            ActivityStatusGridName.IsBusy = true;
            ActivityStatusGridName.ShowMessage = false;
            // Takes the control from the event sender, so the field points at whichever control
            // raised the tap.
            _navFilterControl = sender as FilterTextHeaderControl;
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            _navFilterControl.FilterValue = _navFilterControl.SelectedItem.Title;
            ActivityStatusGridName.IsBusy = false;
        }

        private async void BackCloseButton_Clicked(object sender, EventArgs e)
        {
            await OnBackPress();
        }

        /// <summary>
        /// Loads the player relations list. Only a non-empty list counts as data; null or empty
        /// shows the information message instead.
        /// </summary>
        async Task LoadPlayerRelations()
        {
            try
            {
                var playerRelationsJson = await _contactsService.GetPlayerRelations();
                if (playerRelationsJson?.ResourceContent?.Resources != null &&  playerRelationsJson.ResourceContent.Resources.Any())
                {
                    // Storing the list here makes it non-empty, so later visits to section 1 skip
                    // the fetch unless a refresh is running.
                    _contacts = playerRelationsJson.ResourceContent.Resources;

                    RelationsTabSection.Contacts = _contacts;
                    RelationsTabSection.IsVisible = true;
                    ActivityStatusGridName.ShowMessage = false;
                }
                else
                {
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.InformationMsg;
                    ActivityStatusGridName.Message = Features.Localization.Resources.EmptyMsg;
                }                
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Features.Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }  
        }

        /// <summary>
        /// Loads council and board data, builds the year filter from it, then shows the documents
        /// of the selected year.
        /// </summary>
        async Task LoadCouncilAndBoard()
        {
            try
            {
                var councilAndBoardJson = await _contactsService.GetCouncilAndBoard();
                if (councilAndBoardJson?.CouncilAndBoardContent != null)
                {
                    _councilAndBoardData = councilAndBoardJson.CouncilAndBoardContent;

                    // The field must be set before InitYearFilterControl and InitializeMenu,
                    // because both read _councilAndBoardData.
                    CouncilAndBoardTabSection.SetCouncilAndBoardData(_councilAndBoardData);

                    InitYearFilterControl();

                    // FilterSelectedItem is always set by InitYearFilterControl just before this
                    // line, either kept from a previous load or defaulted to the first year.
                    InitializeMenu(CouncilAndBoardTabSection.FilterSelectedItem.Id);
                    ActivityStatusGridName.ShowMessage = false;
                }
                else
                {
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.InformationMsg;
                    ActivityStatusGridName.Message = Features.Localization.Resources.EmptyMsg;
                }              
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Features.Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }         
        }

        /// <summary>
        /// Builds one checkable menu item per year, using the year as both numeric Id and title,
        /// and marks one item selected.
        /// </summary>
        private void InitYearFilterControl()
        {
            ObservableRangeCollection<QUATEZOCheckMenuItem> _yearFilterLinks = new ObservableRangeCollection<QUATEZOCheckMenuItem>();

            _councilAndBoardData.Years?.ForEach(obj =>
            {
                _yearFilterLinks
                    .Add(new QUATEZOCheckMenuItem
                    {
                        Id = Convert.ToInt32(obj.DocYear),
                        Title = obj.DocYear.ToString(),
                        IsSelected = false
                    });
            });

            CouncilAndBoardTabSection.YearFilerItems = _yearFilterLinks;

            // A year chosen before a reload stays selected when the items are rebuilt; otherwise
            // the first year becomes the selection, e.g. years 2023 and 2022 select 2023 when
            // nothing was chosen.
            if (CouncilAndBoardTabSection.FilterSelectedItem != null)
            {
                _yearFilterLinks.FirstOrDefault(a => a.Id == CouncilAndBoardTabSection.FilterSelectedItem.Id).IsSelected = true;
            }
            else
            {
                _yearFilterLinks.FirstOrDefault().IsSelected = true;
                CouncilAndBoardTabSection.FilterSelectedItem = _yearFilterLinks.FirstOrDefault(fl => fl.IsSelected);
            }
        }

        /// <summary>
        /// Handles a year tap: records the tapped year as the selection and swaps in that year's
        /// documents.
        /// </summary>
        private void OnFilterSelectedTapped(object sender, FilterItemArgs e)
        {
            CouncilAndBoardTabSection.FilterSelectedItem = e.QUATEZOCheckMenuItem;
            InitializeMenu(e.QUATEZOCheckMenuItem.Id);
        }

        /// <summary>
        /// Finds the year whose DocYear equals the id as a string, e.g. id 2022 matches "2022".
        /// With no match, or no Years at all, _documents becomes null and the section gets null.
        /// </summary>
        private void InitializeMenu(long? eventYear)
        {
            var resource = _councilAndBoardData.Years?.FirstOrDefault(item => item.DocYear.Equals(eventYear.ToString()));

            _documents = resource?.Documents;

            CouncilAndBoardTabSection.Documents = _documents;
        }

        /// <summary>
        /// Opens a tapped document in the browser. The URL is the configured site base followed by
        /// the document's relative Path; items with no Path are ignored.
        /// </summary>
        public async void OnItemSelectedTapped(object sender, EventArgs e)
        {
            var fileDownload = (sender as QUATEZOTextImageGrid).BindingContext as Document;
            if (fileDownload != null && !string.IsNullOrEmpty(fileDownload.Path))
            {
                await Browser.OpenAsync(App.CurrentSettings.TALVENORWebSiteUrl + fileDownload.Path);
            }             
        }

        /// <summary>
        /// Loads medical service contacts plus the HTML shown in the section's web view.
        /// </summary>
        async Task LoadMedicalServices()
        {
            try
            {
                var medicalServiceJson = await _contactsService.GetMedicalServices();
                // Unlike the relations loader, an empty but non-null list is accepted as data;
                // since the cache check in OnFilterMenuChanged uses Any(), an empty list is
                // fetched again on every visit to section 2.
                if (medicalServiceJson?.MedicalServiceContent?.Resources != null)
                {
                    _medicalServiceContacts = medicalServiceJson.MedicalServiceContent.Resources;
                    // Maps the medical fields onto the fields the contact layout reads:
                    // Description moves into Position and is cleared, and Email is copied to
                    // EmailAddress, which OnSendEmailTapped uses.
                    _medicalServiceContacts.ForEach(obj =>
                    {
                        obj.Position = obj.Description;
                        obj.Description = string.Empty;
                        obj.EmailAddress = obj.Email;
                    });

                    MedicalServiceTabSection.MedicalServiceContacts = _medicalServiceContacts;
                    MedicalServiceTabSection.WebViewContent(medicalServiceJson?.MedicalServiceContent?.MedicalServiceHtml);
                    ActivityStatusGridName.ShowMessage = false;
                }
                else
                {
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.InformationMsg;
                    ActivityStatusGridName.Message = Features.Localization.Resources.EmptyMsg;
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Features.Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
        }

        /// <summary>
        /// Loads directories content; any non-null content object is cached and passed whole to the
        /// section, which lays it out itself.
        /// </summary>
        async Task LoadDirectories()
        {
            try
            {
                var directoriesJson = await _contactsService.GetDirectories();
                if (directoriesJson?.DirectoriesContent != null)
                {
                    _directoriesContent = directoriesJson.DirectoriesContent;
                    DirectoriesTabSection.SetDirectoriesContent(_directoriesContent);
                    ActivityStatusGridName.ShowMessage = false;
                }
                else
                {
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.InformationMsg;
                    ActivityStatusGridName.Message = Features.Localization.Resources.EmptyMsg;
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Features.Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }           
        }

        /// <summary>
        /// Opens a path bound to the tapped button, again prefixed with the site base URL; a
        /// failure to launch the browser shows the error message.
        /// </summary>
        public async void OnViewTapped(object sender, EventArgs e)
        {
            var path = (sender as Button).BindingContext as string;

            if (path != null)
            {
                try
                {
                    await Browser.OpenAsync(App.CurrentSettings.TALVENORWebSiteUrl + path);
                }
                catch (Exception ex)
                {
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.ErrorMsg;
                    ActivityStatusGridName.Message = Features.Localization.Resources.ErrorMessage;
                    PZTelemetryService.TrackException(ex);
                }
            }
        }

        /// <summary>
        /// Loads the FAQ list; one assignment updates both the cache field and the section control.
        /// </summary>
        async Task LoadFAQs()
        {
            try
            {
                var faqJson = await _contactsService.GetFAQs();
                if (faqJson?.FAQsContent?.Faqs != null)
                {
                    FAQTabSection.Faqs = _faqs = faqJson.FAQsContent.Faqs;
                    ActivityStatusGridName.ShowMessage = false;
                }
                else
                {
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.InformationMsg;
                    ActivityStatusGridName.Message = Features.Localization.Resources.EmptyMsg;
                }                
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.MessageType = TALVENOR.Models.Enums.MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Features.Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
        }

        /// <summary>
        /// Opens the platform mail composer for the bound contact, with a fixed subject, an empty
        /// body and the contact's EmailAddress as the only recipient. Failures go only to
        /// telemetry, with no message shown to the user.
        /// </summary>
        private async void OnSendEmailTapped(object sender, EventArgs e)
        {
            var contact = (sender as Button).BindingContext as Resource;
            if (contact != null)
            {
                try
                {
                    await EmailTask.SendEmail("Quatezo", "", new List<string> { contact?.EmailAddress });
                }
                catch (Exception ex)
                {
                    PZTelemetryService.TrackException(ex);
                }
            }
        }

        /// <summary>
        /// Opens the phone dialer with the bound contact's number; any failure, such as a missing
        /// or invalid number, goes only to telemetry.
        /// </summary>
        private void OnCallTapped(object sender, EventArgs e)
        {
            var contact = (sender as Button).BindingContext as Resource;
            if (contact != null)
            {
                try
                {
                    PhoneDialer.Open(contact?.PhoneNumber);
                }
                catch (Exception ex)
                {
                    PZTelemetryService.TrackException(ex);
                }
            }
        }

        /// <summary>
        /// Central switch for the sections: slot is the Id of the menu item (1 to 5, as set in
        /// InitFilterMenus). An unknown slot hides everything and loads nothing.
        /// </summary>
        async Task OnFilterMenuChanged(int slot)
        {
            // Hiding first ensures only one section is visible, even if the load below fails.
            HideAllTabs();
            try
            {
                // During pull-to-refresh the refresh spinner already shows progress, so the busy
                // overlay is only raised for normal menu changes.
                if (!RefreshViewName.IsRefreshing)
                {
                    ActivityStatusGridName.IsBusy = true;
                }
                switch (slot)
                {
                    case 1:
                        RelationsTabSection.IsVisible = true;
                        // Loads only when there is nothing cached or a refresh is forcing it;
                        // otherwise the previously loaded data stays visible. The audit event is
                        // sent on every visit either way.
                        if(!_contacts.Any() || RefreshViewName.IsRefreshing)
                        {
                            await LoadPlayerRelations();
                        }
                        await PZTelemetryService.SendAuditInfo("Contacts/PlayerAndMemberServices", ActionType.PageLoad, LogType.Message);
                        break;
                    case 2:
                        MedicalServiceTabSection.IsVisible = true;
                        if (!_medicalServiceContacts.Any() || RefreshViewName.IsRefreshing)
                        {
                            await LoadMedicalServices();
                        }
                        await PZTelemetryService.SendAuditInfo("Contacts/MedicalService", ActionType.PageLoad, LogType.Message);
                        break;
                    case 3:
                        CouncilAndBoardTabSection.IsVisible = true;
                        if (_councilAndBoardData == null || RefreshViewName.IsRefreshing)
                        {
                            await LoadCouncilAndBoard();
                        }
                        await PZTelemetryService.SendAuditInfo("Contacts/CouncilAndBoard", ActionType.PageLoad, LogType.Message);
                        break;
                    case 4:
                        DirectoriesTabSection.IsVisible = true;
                        if (_directoriesContent == null || RefreshViewName.IsRefreshing)
                        {
                            await LoadDirectories();
                        }
                        await PZTelemetryService.SendAuditInfo("Contacts/Directories", ActionType.PageLoad, LogType.Message);
                        break;
                    case 5:
                        FAQTabSection.IsVisible = true;
                        if (!_faqs.Any() || RefreshViewName.IsRefreshing)
                        {
                            await LoadFAQs();
                        }
                        await PZTelemetryService.SendAuditInfo("Contacts/FAQs", ActionType.PageLoad, LogType.Message);
                        break;
                }
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        private void HideAllTabs()
        {
            RelationsTabSection.IsVisible = false;
            MedicalServiceTabSection.IsVisible = false;
            CouncilAndBoardTabSection.IsVisible = false;
            DirectoriesTabSection.IsVisible = false;
            FAQTabSection.IsVisible = false;
        }

        /// <summary>
        /// Builds the five menu entries and trims them by session role. All branches assign the
        /// same collection instance, so entries removed here also disappear from a collection
        /// assigned earlier in this method.
        /// </summary>
        private void InitFilterMenus()
        {
            var menuItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    Title   = Features.Localization.Resources.PlayerAndMemberServiceText.ToUpper(),
                    Id      = 1,
                    IsSelected = true
                },
                new QUATEZOCheckMenuItem
                {
                    Title   = Features.Localization.Resources.MedicalServicesText.ToUpper(),
                    Id      = 2
                },
                new QUATEZOCheckMenuItem
                {
                    Title   = Features.Localization.Resources.CouncilAndBoardText.ToUpper(),
                    Id      = 3
                },
                new QUATEZOCheckMenuItem
                {
                    Title   = Features.Localization.Resources.DirectoriesText.ToUpper(),
                    Id      = 4
                },
                new QUATEZOCheckMenuItem
                {
                    Title   = Features.Localization.Resources.FAQText,
                    Id      = 5,
                    IsLastItem = true
                }
            };

            // Roles that may see all five entries; when the user has one of them, the full list is
            // assigned before the role checks below run.
            var CONTENT_PLAYER_ROLES = new Roles[] { Roles.DivisionIPlayer, Roles.DivisionIIPlayer, Roles.Alumni, Roles.QUATEZOCoach, Roles.AlumniQUATEZOCoach, Roles.QUATEZOCoachQUATEZOAgent, Roles.AlumniQUATEZOAgent, Roles.AlumniQUATEZOCoachQUATEZOAgent, Roles.QUATEZOStaff };
            if (AuthorizationManager.IsAuthorized(CONTENT_PLAYER_ROLES))
            {
                _navFilterControl.ItemsSource = menuItems;
            }

            // Role Other keeps only player services and FAQs.
            if (App.UserSession.Role == Roles.Other)
            {
                // Menu titles are stored upper-cased, so the lookup compares case-insensitively
                // against the resource text. Single expects exactly one match, which the list
                // built above provides.
                var medicalService = menuItems.Single(m => string.Compare(m.Title, Features.Localization.Resources.MedicalServicesText, StringComparison.CurrentCultureIgnoreCase) == 0);
                menuItems.Remove(medicalService);

                var councilAndBoard = menuItems.Single(m => string.Compare(m.Title, Features.Localization.Resources.CouncilAndBoardText, StringComparison.CurrentCultureIgnoreCase) == 0);
                menuItems.Remove(councilAndBoard);

                var boardDirectories = menuItems.Single(m => string.Compare(m.Title, Features.Localization.Resources.DirectoriesText, StringComparison.CurrentCultureIgnoreCase) == 0);
                menuItems.Remove(boardDirectories);

                _navFilterControl.ItemsSource = menuItems;
            }

            // QUATEZOAgent loses only the council and board entry and keeps the other four.
            if (App.UserSession.Role == Roles.QUATEZOAgent)
            {
                var councilAndBoard = menuItems.Single(m => string.Compare(m.Title, Features.Localization.Resources.CouncilAndBoardText, StringComparison.CurrentCultureIgnoreCase) == 0);
                menuItems.Remove(councilAndBoard);
                _navFilterControl.ItemsSource = menuItems;
            }

            // RegisteredPlayer loses council and board and the directories entries, keeping player
            // services, medical services and FAQs.
            if (App.UserSession.Role == Roles.RegisteredPlayer)
            {
                var councilAndBoard = menuItems.Single(m => string.Compare(m.Title, Features.Localization.Resources.CouncilAndBoardText, StringComparison.CurrentCultureIgnoreCase) == 0);
                menuItems.Remove(councilAndBoard);

                var boardDirectories = menuItems.Single(m => string.Compare(m.Title, Features.Localization.Resources.DirectoriesText, StringComparison.CurrentCultureIgnoreCase) == 0);
                menuItems.Remove(boardDirectories);

                _navFilterControl.ItemsSource = menuItems;
            }
        }

        /// <summary>
        /// Pull-to-refresh handler: raising IsRefreshing makes OnFilterMenuChanged fetch the
        /// current section again even when it has cached data, and lowering it afterwards hides the
        /// spinner.
        /// </summary>
        public async void OnRefreshing(object sender, EventArgs e)
        {
            RefreshViewName.IsRefreshing = true;
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            RefreshViewName.IsRefreshing = false;
        }
    }
}
