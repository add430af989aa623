/*
 * Lets a signed-in user add, edit or remove a member of their team, choosing one relationship and
 * any number of permissions from options fetched for that user. OnAppearing calls LoadPageData,
 * which fills the relationship picker and permission list and, when a TeamMemberInfo was passed
 * in, preselects its values and switches to edit mode. Save and Remove read the entries, the
 * picker's SelectedItem and each permission's IsSelected flag, send a request through the team
 * service, and hand the response to NavigateToPopup. That method shows a result dialog and
 * navigates back once any "Dialog" message arrives. ActivityStatusGridName.IsBusy guards every
 * service call so only one runs at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TALVENOR.Controls;
using TALVENOR.Extensions;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Login;
using TALVENOR.Features.Profile;
using TALVENOR.Framework;
using TALVENOR.Framework.Dialog;
using TALVENOR.Framework.Navigation;
using TALVENOR.Models.Enums;
using TALVENOR.Templates.NavBars;
using TALVENOR.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.AddEditTeamMember
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddEditTeamPage : ContentBasePage
    {
        private readonly IAddEditTeamService   _addEditTeamService;
        private readonly IAuthenticationService _authService;
        /// <summary>
        /// Null on the add path; when set, it drives edit-mode prefill, supplies the original name,
        /// email and role sent on update, and supplies the Id used by update and remove.
        /// </summary>
        TeamMemberInfo                          _teamMemberInfo;
        /// <summary>
        /// The permission models from the last load; their IsSelected flags are toggled by taps and
        /// are the only source of the PermissionIds sent on save and remove.
        /// </summary>
        private List<TeamManagementModel>       _permissionOptions;
        #region Fields
        /// <summary>
        /// Setter-only switch that shows or hides every form control together; it is only set true,
        /// after options have loaded, so a failed load never turns the form on here.
        /// </summary>
        public bool HasTeamMemberInfo
        {
            set
            {               
                SaveButton.IsVisible
                    = CancelButton.IsVisible
                    = PermissionsList.IsVisible
                    = BoxView1Name.IsVisible
                    = BoxView2Name.IsVisible
                    = AccessLabel.IsVisible
                    = KeyValueControlName.IsVisible
                    = RelationShipLabel.IsVisible
                    = EmailEntry.IsVisible
                    = EmailLabel.IsVisible
                    = FullNameEntry.IsVisible
                    = HasteamMemberLabel.IsVisible
                    = value;
            }
        }
       
        /// <summary>
        /// In edit mode the name and email entries are locked and the Remove button appears; since
        /// Remove is only shown here, it is only reachable when _teamMemberInfo is set.
        /// </summary>
        public bool IsEditMode
        {
            set
            {
                FullNameEntry.IsEnabled     = EmailEntry.IsEnabled = !value;
                RemoveButton.IsVisible = value;
            }
        }
        #endregion
        #region Constructor
        public AddEditTeamPage()
        {
            InitializeComponent();
            // Routes the shell back arrow through OnBackPress, the same path Cancel and the dialog
            // response use.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())

            }); 
            _authService = ServiceLocator.Instance.Resolve<IAuthenticationService>();
            _addEditTeamService = ServiceLocator.Instance.Resolve<IAddEditTeamService>();
            // Clears both entries and sets the full-name error text once, because Validate only
            // toggles that label's visibility.
            Init();
        }


        /// <summary>
        /// Chains to the parameterless constructor first, so controls and services exist before the
        /// header is set; data loading waits for OnAppearing.
        /// </summary>
        public AddEditTeamPage(TeamMemberInfo teamMemberInfo):this()
        {
            if(teamMemberInfo!=null)
            {
                ShellHeaderTemplateName.HeaderText = Localization.Resources.EditTeamMemberTitle.ToUpper();
                _teamMemberInfo = teamMemberInfo;
            }    
            else
                ShellHeaderTemplateName.HeaderText = Localization.Resources.AddTeamMemberTitle.ToUpper();
        }

        #endregion
      
        /// <summary>
        /// Runs on every appearance, so the form reloads and any unsaved edits to selections are
        /// replaced by the prefilled values; telemetry is sent only after the load finishes.
        /// </summary>
        protected override async void OnAppearing()
        {          
            base.OnAppearing();
            await LoadPageData();           
            PZTelemetryService.SetName("AddEditTeamMember", "AddEditTeamMember");
            await PZTelemetryService.SendAuditInfo("AddEditTeamMember", Audit.ActionType.PageLoad, Audit.LogType.Message, 0);
        }

        public async Task LoadPageData()
        {
            // A reentrant call while a load or save is in progress returns immediately instead of
            // queuing.
            if (ActivityStatusGridName.IsBusy) 
                return;

            ActivityStatusGridName.IsBusy = true;
            try
            {
                // A null options result leaves the form hidden and shows no error, since only an
                // exception reaches the catch.
                var options = await _addEditTeamService.GetTeamManagementOptions(_authService.UserName);
                if (options != null)
                {                  
                    _permissionOptions = options?.Content?.Permissions;
                    // RelationshipOptions is wrapped in a new collection, while the Permissions
                    // list is kept by reference so the same objects are bound, toggled and read
                    // back on save.
                    KeyValueControlName.ItemsSource = new ObservableRangeCollection<TeamManagementModel>(options?.Content?.RelationshipOptions);
                    if (_teamMemberInfo!=null )
                    {
                        FullNameEntry.Text = _teamMemberInfo.Name?.ToUpper();
                        EmailEntry.Text = _teamMemberInfo.Email;                      
                        // Matches the member's RoleId to a relationship Key ignoring case, for
                        // example "Spouse" matches "SPOUSE"; if nothing matches, SelectedItem is
                        // null and the next line throws into the catch, which shows the retry
                        // message.
                        KeyValueControlName.SelectedItem = KeyValueControlName.ItemsSource.FirstOrDefault(k => string.Compare(k.Key, _teamMemberInfo.RoleId, true) == 0);
                        KeyValueControlName.SelectedItem.IsSelected = true;
                        // Each permission is selected exactly when its Key appears in the member's
                        // PermissionIds, which also clears any flag left over from an earlier
                        // load.
                        _permissionOptions.ForEach(permissionToSelect => 
                        { permissionToSelect.IsSelected = _teamMemberInfo.PermissionIds.Contains(permissionToSelect.Key); });
                        IsEditMode = true;
                    }
                    else
                    { 
                        // New members default to the first relationship option; an empty list
                        // makes SelectedItem null and ends in the catch below.
                        KeyValueControlName.SelectedItem = KeyValueControlName.ItemsSource.FirstOrDefault();
                        KeyValueControlName.SelectedItem.IsSelected = true;
                    }
                    HasTeamMemberInfo = true;
                    BindableLayout.SetItemsSource(PermissionsList, _permissionOptions);
                }
            }
            catch (Exception ex)
            {
                // Load failures offer a Try Again button that calls OnRetryTapped.
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.IsTryAgainButtonVisible = true;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
            finally          
            {
                ActivityStatusGridName.IsBusy = false;
            }          
        }

        private async void OnCancelClicked(object sender, EventArgs e)
        {
            await OnBackPress();
        }
     
        /// <summary>
        /// Uses the same busy guard as loading; the finally block clears it even on the early
        /// returns inside the try.
        /// </summary>
        private async void OnSaveClicked(object sender, EventArgs e)
        {
            if (ActivityStatusGridName.IsBusy)
                return;
            ActivityStatusGridName.IsBusy = true;
            try
            {                
                if (Validate())
                {                   
                    // Collects the keys of the currently selected permissions in list order; an
                    // empty selection sends an empty list.
                    List<string> permissionIds = _permissionOptions.Where(k => k.IsSelected)?.Select(k => k.Key).ToList();
                    if (_teamMemberInfo != null) //update team member
                    {
                        // FullName comes from the original record rather than the entry, and
                        // ExistingEmail and ExistingRelation carry the stored values next to the
                        // new Email and RoleId.
                        EditTeamMemberRequest updateTeamMemberRequest = new EditTeamMemberRequest()
                        {
                            UserName = _authService.UserName,
                            TeamMemberToUpdate = new TeamMemberUpdateModel()
                            {
                                FullName = _teamMemberInfo.Name,
                                ExistingEmail = _teamMemberInfo.Email,
                                ExistingRelation = _teamMemberInfo.RoleId,
                                RequestIdToUpdate=_teamMemberInfo.Id,
                                PermissionIds = permissionIds,
                                Email = EmailEntry.Text,
                                RoleId = KeyValueControlName.SelectedItem.Key
                            }
                        };
                        AddEditTeamResponse teamResponse = await _addEditTeamService.EditTeamMember(updateTeamMemberRequest);
                        // NavigateToPopup is not awaited, so the finally block clears IsBusy once
                        // the method reaches its first await, without waiting for the dialog.
                        NavigateToPopup(teamResponse, false);
                        return;
                    }
                    else //add new team member
                    {
                        AddTeamMemberrequest addTeamMemberRequest = new AddTeamMemberrequest()
                        {
                            UserName = _authService.UserName,
                            TeamMemberToAdd = new TeamMemberModel()
                            {
                                FullName = FullNameEntry.Text,
                                Email = EmailEntry.Text,
                                RoleId = KeyValueControlName.SelectedItem.Key,                               
                                PermissionIds = permissionIds
                            }
                        };
                        AddEditTeamResponse teamResponse = await _addEditTeamService.AddTeamMember(addTeamMemberRequest);
                        //after adding - response transfer to next page
                        NavigateToPopup(teamResponse, true);
                        return;
                    }                    
                }
                else
                {
                    // Validation failures show a message without a retry button; the field error
                    // labels were already made visible by Validate.
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.IsTryAgainButtonVisible = false;
                    ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                    ActivityStatusGridName.Message = Localization.Resources.TeamMemberValidationFailMsg;
                }
               
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.IsTryAgainButtonVisible = false;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }
      
        /// <summary>
        /// Only SelectedItem changes here; the IsSelected flags of the relationship models are left
        /// unchanged.
        /// </summary>
        private void OnFilterSelectedTpped(object sender, EventArgs e)
        {
            Grid grid = sender as Grid;
            var filterOption = grid.BindingContext as TeamManagementModel;
            if (filterOption != null)
            {
                KeyValueControlName.SelectedItem = filterOption;
            }
        }

        /// <summary>
        /// Toggles the tapped permission in place; because _permissionOptions holds the same
        /// objects, the next save sees the change.
        /// </summary>
        private void OnPermissionSelected(object sender, EventArgs e)
        {
            Grid grid = sender as Grid;
            var permission = grid.BindingContext as TeamManagementModel;
            if (permission != null)
            {
                permission.IsSelected = !permission.IsSelected;
            }
        }

        #region Private Methods        
        private void Init()
        {
            FullNameEntry.Text = string.Empty;
            EmailEntry.Text = string.Empty;
            //Empty fiels 
            FullNameErrorLabel.Text = Localization.Resources.FullNameEmptyMsg;
        }
        /// <summary>
        /// Picks one of three dialogs: success when UpdateResult is true, a team-full alert when
        /// MembersFull is true, otherwise a failure alert. If the response or its Content is null,
        /// config stays null and is passed to DialogPage as is.
        /// </summary>
        public async void NavigateToPopup(AddEditTeamResponse teamResponse,bool isadd)
        {
            DialogConfig config = null;
            if (teamResponse != null && teamResponse.Content != null)
            {
                if (teamResponse.Content.UpdateResult)
                {
                    //success popup
                    config = new DialogConfig()
                    {
                        Message = isadd ? Localization.Resources.ForNewTeamMemberSettingAcceptedMsg : Localization.Resources.TeamMemberSettingAcceptedMsg,
                        ActionType = ActionType.Alert,
                        AlertImage = (FontImageSource)Application.Current.Resources["CircleCheckIcon"],
                        Title = Localization.Resources.SuccessPopupText.ToUpper()
                    };
                    // Only successful adds, updates and removals notify "AddEditTeamMember"
                    // subscribers, with the full response as payload.
                    MessagingCenter.Send<AddEditTeamResponse>(teamResponse, "AddEditTeamMember");
                }
                else if (teamResponse.Content.MembersFull)
                {
                    //if the team is already full
                    config = new DialogConfig()
                    {
                        Message = Localization.Resources.TeamMemberFullAlertMsg,
                        ActionType = ActionType.Alert,
                        AlertImage = (FontImageSource)Application.Current.Resources["CircleCheckIcon"],
                        Title = Localization.Resources.AlertPopupText.ToUpper()
                    };
                }
                else
                {
                    //fail popup
                    config = new DialogConfig()
                    {
                        Message = Localization.Resources.TeamMemberSettingNotUpdateMsg,
                        ActionType = ActionType.Alert,
                        AlertImage = (FontImageSource)Application.Current.Resources["AlertSelectedIcon"],
                        Title = Localization.Resources.AlertPopupText.ToUpper()
                    };
                }
                // Shared by all three dialog variants, so the button text and Id are set after the
                // branch.
                config.Action1Text = Localization.Resources.OKBtnText.ToUpper();
                config.Id = "AddEditTeamPage";
            }
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new DialogPage(config));
            // The subscription is made after the popup push completes; whatever response arrives,
            // OnDialodResponse navigates back.
            MessagingCenter.Subscribe<DialogResponse>(this, "Dialog", (dialogResponse) =>
            {
                OnDialodResponse(dialogResponse);
            }, null);
        }

        private async void OnDialodResponse(DialogResponse dialogResponse)
        {
            // Unsubscribes before navigating so that a second "Dialog" message cannot trigger a
            // second back navigation from this page.
            MessagingCenter.Unsubscribe<DialogResponse>(this, "Dialog");
            await OnBackPress();
        }

        /// <summary>
        /// Checks name and email independently so both error labels can appear at once; email must
        /// be non-empty and pass IsEmailValid, with a different message for each case.
        /// </summary>
        private bool Validate()
        {
            var returnValue = true;

            if (string.IsNullOrEmpty(FullNameEntry.Text))
            {
                FullNameErrorLabel.IsVisible = true; returnValue = false;
            }
            if (string.IsNullOrEmpty(EmailEntry.Text))
            {
                EmailErrorLabel.Text = Localization.Resources.EmailEmptyMsg;
                EmailErrorLabel.IsVisible = true;
                returnValue = false;
            }
            else if (!EmailEntry.Text.IsEmailValid())
            {
                EmailErrorLabel.Text = Localization.Resources.EmailAddressMsg;
                EmailErrorLabel.IsVisible = true;
                returnValue = false;
            }
            return returnValue;
        }
        #endregion

        #region Toolbar Save Actions

        /// <summary>
        /// Asks for confirmation before the busy check, so a "No" answer never touches the busy
        /// state.
        /// </summary>
        private async void OnRemoveClicked(object sender, EventArgs e)
        {
            if(await DisplayAlert(Localization.Resources.AlertPopupText, Localization.Resources.TeamMemberRemoveConfirmationMsg, Localization.Resources.YesBtnText, Localization.Resources.NoBtnText))
            {
                if (ActivityStatusGridName.IsBusy)
                    return;
                ActivityStatusGridName.IsBusy = true;
                try
                {
                    // Remove runs the same validation as save, so locked entries that are empty or
                    // hold an invalid email block removal.
                    if (Validate())
                    {
                        
                        List<string> permissionIds = _permissionOptions.Where(k => k.IsSelected)?.Select(k => k.Key).ToList();
                        // RequestId comes from _teamMemberInfo, which is always set here because
                        // Remove is only visible in edit mode.
                        RemoveTeamMemberRequest removeTeamMemberRequest = new RemoveTeamMemberRequest()
                        {
                            UserName = _authService.UserName,
                            TeamMemberToRemove = new TeamMemberRemoveModel()
                            {
                                FullName = FullNameEntry.Text,
                                Email = EmailEntry.Text,
                                RoleId = KeyValueControlName.SelectedItem.Key,  
                                RequestId=_teamMemberInfo.Id,
                                PermissionIds = permissionIds
                            }
                        };
                        AddEditTeamResponse teamResponse = await _addEditTeamService.RemoveTeamMember(removeTeamMemberRequest);
                        // Remove results use the edit wording (isadd false) in the success dialog.
                        NavigateToPopup(teamResponse,false);
                        return;
                    }
                    else
                    {
                        ActivityStatusGridName.ShowMessage = true;
                        ActivityStatusGridName.IsTryAgainButtonVisible = false;
                        ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                        ActivityStatusGridName.Message = Localization.Resources.TeamMemberValidationFailMsg;
                    }
                }
                catch (Exception ex)
                {
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.IsTryAgainButtonVisible = false;
                    ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                    ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                    PZTelemetryService.TrackException(ex);
                }
                finally
                {
                    ActivityStatusGridName.IsBusy = false;
                }
            }
        }  
        #endregion
        /// <summary>
        /// Hides the error banner before reloading; if LoadPageData fails again, its catch shows
        /// the banner once more.
        /// </summary>
        private async void OnRetryTapped(object sender, EventArgs e)
        {
            ActivityStatusGridName.ShowMessage =
                ActivityStatusGridName.IsTryAgainButtonVisible = false;
            await LoadPageData();
        }
        #region Events
        /// <summary>
        /// Typing in either entry hides its error label; it reappears only on the next Validate
        /// call.
        /// </summary>
        private void OnFullNameEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            FullNameErrorLabel.IsVisible = false;
        }

        private void OnEmailEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            EmailErrorLabel.IsVisible = false;
        }
        #endregion
    }
}
