/*
 * Code-behind for the profile screen. The constructor builds the team member item template,
 * resolves the profile and authentication services, lays out the action buttons depending on
 * whether MFA is enabled, and installs a custom back button. Each time the page appears it sets
 * grid visibility from the user's roles, loads the page data and sends a page-load audit event.
 * The account and team member buttons subscribe to MessagingCenter messages before navigating, so
 * the pages they open can send changes back. A photo change updates the image in place, while a
 * team member change forces a full reload.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using TALVENOR.Features.AddEditTeamMember;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Config;
using TALVENOR.Features.Login;
using TALVENOR.Features.PingOneMFA;
using TALVENOR.Features.ProfileMyAccount;
using TALVENOR.Features.ProfileMyAccount.Models;
using TALVENOR.Features.ProfilePrizeMoney;
using TALVENOR.Framework;
using TALVENOR.Framework.Authorization;
using TALVENOR.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Profile
{
    public partial class ProfilePage : ContentBasePage
    {
        readonly IProfileService _profileService;
        readonly IAuthenticationService _authenticationService;
        private ProfileInfo _profile { get; set; }
        private string _countryName { get; set; }
        public ProfilePage()
        {
            InitializeComponent();
            BindableLayout.SetItemTemplate(TeamMembersStackName, CreateTeamMemberTemplate());
            _authenticationService = ServiceLocator.Instance.Resolve<IAuthenticationService>();
            _profileService = ServiceLocator.Instance.Resolve<IProfileService>();

            // When MFA is enabled, the account and prize money buttons move to row 3, columns 0
            // and 1. Otherwise they sit in row 2, columns 1 and 2.
            if (AppConfigStore.EnabledMFA)
            {
                this.MFAButtonName.IsVisible = true;
                Grid.SetColumn(this.MyAccountButtonName, 0);
                Grid.SetRow(this.MyAccountButtonName, 3);
                Grid.SetColumn(this.MyPrizeMoneyButtonName, 1);
                Grid.SetRow(this.MyPrizeMoneyButtonName, 3);
            }
            else
            {
                this.MFAButtonName.IsVisible = false;
                Grid.SetColumn(this.MyAccountButtonName, 1);
                Grid.SetRow(this.MyAccountButtonName, 2);
                Grid.SetColumn(this.MyPrizeMoneyButtonName, 2);
                Grid.SetRow(this.MyPrizeMoneyButtonName, 2);
            }

            // The back arrow runs OnBackPress instead of the default Shell back navigation.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior()
            {
                IconOverride = Application.Current.Resources["BackArrowIconDark"] as FontImageSource,
                Command = new Command(async () =>
                {
                    await OnBackPress();
                })
            });

            // Unsubscribing from Message Center Events
            MessagingCenter.Unsubscribe<PhotoInfo>(this, "MyAccountPhoto");
            MessagingCenter.Unsubscribe<AddEditTeamResponse>(this, "AddEditTeamMember");
        }

        /// <summary>
        /// Authorization runs before the data load, so the correct grid is visible while loading.
        /// The telemetry audit is sent only after the load finishes.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // 1. Authorize user
            AuthorizeUser();

            // 2. Load data
            await LoadPageData();

            // 3. Get Telemetry Info
            PZTelemetryService.SetName("Profile", "Profile");
            await PZTelemetryService.SendAuditInfo("Profile", ActionType.PageLoad, LogType.Message, 0);
        }

        private void AuthorizeUser()
        {
            var requiredRoles = new[] { Roles.DivisionIPlayer, Roles.DivisionIIPlayer, Roles.RegisteredPlayer };
            // The single result controls three elements: the prize money button, the authorized
            // grid and, inverted, the unauthorized grid.
            var isAuthorized = AuthorizationManager.IsAuthorized(requiredRoles);
            MyPrizeMoneyButtonName.IsVisible = AuthorizeGridName.IsVisible = isAuthorized;
            UnAuthorizeGridName.IsVisible = !isAuthorized;
        }

        private async Task LoadPageData(bool isForceUpdate = false)
        {
            await Initialize(isForceUpdate);
        }

        /// <summary>
        /// This writes an app-wide resource, so it changes the font size for anything bound to
        /// ProfilePageLastNameFontSize. For example, a 10-character name gets the small size and a
        /// 9-character name gets the large size. A null or empty name leaves the resource
        /// unchanged, and the method returns its current value.
        /// </summary>
        private double SetFontSize(string lastName)
        {
            if (!string.IsNullOrEmpty(lastName))
            {
                var length = lastName.Length;
                if (length > 9)
                {
                    Application.Current.Resources["ProfilePageLastNameFontSize"] = Application.Current.Resources["ProfilePageLastNameFontSmallSize"];
                }
                else
                {
                    Application.Current.Resources["ProfilePageLastNameFontSize"] = Application.Current.Resources["ProfilePageLastNameFontLargeSize"];
                }
            }

            return Convert.ToDouble(Application.Current.Resources["ProfilePageLastNameFontSize"]);
        }

        private async void VisitPZLaunch_Clicked(object sender, EventArgs e)
        {
            await LaunchExternalSite(App.CurrentSettings.TALVENORWebSiteUrl);
        }

        private async void SignOut_Clicked(object sender, EventArgs e)
        {
            // Logs out, clears stored credentials, then replaces MainPage with the login page,
            // which discards the current navigation stack.
            await _authenticationService.LogoutAsync();
            var credentialStore = new CredentialStore();
            credentialStore.Clear();
            Application.Current.MainPage = new LoginPage();
        }

        private async void MyAccountButtonName_Clicked(object sender, EventArgs e)
        {
            // Subscribing right before navigation lets MyAccountPage send back a changed photo.
            MessagingCenter.Subscribe<PhotoInfo>(this, "MyAccountPhoto", (photoInfo) =>
            {
                OnPhotoChanged(photoInfo);
            });

            await NavigateToAsync(new MyAccountPage());
        }

        private void OnPhotoChanged(PhotoInfo photoInfo)
        {
            // A null message is ignored. Otherwise only the image is refreshed from the new base64
            // data, without reloading from the service.
            if (photoInfo != null)
            {
                _profile.ImageBase64String = photoInfo.ImageBase64String;
                this.ProfileImageName.Source = _profile.ImageSource;
            }
        }

        private async void MyPrizeMoneyButtonName_Clicked(object sender, EventArgs e)
        {
            await NavigateToAsync(new PrizeMoneyPage());
        }

        private async void MFAButtonName_Clicked(object sender, EventArgs e)
        {
            await NavigateToAsync(new PingOneMFAPage());
        }

        private async void AddTeamMember_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Subscribe<AddEditTeamResponse>(this, "AddEditTeamMember", (teamMemberResponse) =>
            {
                OnTeamMemberChanged(teamMemberResponse);
            });

            await NavigateToAsync(new AddEditTeamPage(null));
        }

        /// <summary>
        /// A null response means nothing was saved, so no reload happens. Any response triggers a
        /// forced reload so the team list reflects the change.
        /// </summary>
        private async void OnTeamMemberChanged(AddEditTeamResponse teamInfo)
        {
            if (teamInfo != null)
            {
                await LoadPageData(true);
            }
        }

        private async void EditMember_Tapped(object sender, EventArgs e)
        {
            // The button's BindingContext is the TeamMemberInfo item from the bindable layout.
            // Passing it opens the page in edit mode, whereas AddTeamMember_Clicked passes null.
            TeamMemberInfo teamMemberInfo = (sender as Button).BindingContext as TeamMemberInfo;

            MessagingCenter.Subscribe<AddEditTeamResponse>(this, "AddEditTeamMember", (teamMemberResponse) =>
            {
                OnTeamMemberChanged(teamMemberResponse);
            });

            await NavigateToAsync(new AddEditTeamPage(teamMemberInfo));
        }

        async void OnRefreshing(object sender, EventArgs e)
        {
            // Don't allow reload if it's already loading data
            if (ActivityStatusGridName.IsBusy)
            {
                RefreshViewName.IsRefreshing = false;
                return;
            }

            RefreshViewName.IsRefreshing = true;
            // Hides any earlier status message before the forced reload.
            ActivityStatusGridName.ShowMessage = false;
            await LoadPageData(true);
            RefreshViewName.IsRefreshing = false;
        }
    }
}
