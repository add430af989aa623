/*
 * Loads the current user's profile through the profile service, using the authentication service's
 * user name, and fills the page's name, image, flag, status, prize money, team-member list and
 * ranking from the result. Initialize wraps the request in a busy and message overlay. An empty
 * response shows an information message and hides the profile grid. An exception shows an error
 * message and reports the exception to telemetry. The template factory gives each team-member
 * frame the page's edit handler.
 */
using TALVENOR.Framework;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using TALVENOR.Models;
using TALVENOR.Utils;
using TALVENOR.Models.Enums;

namespace TALVENOR.Features.Profile
{
    public partial class ProfilePage : ContentBasePage
    {
        private async Task Initialize(bool isForceUpdate = false)
        {
            // A load already in progress blocks a second one. Once _profile is set, later calls
            // reload only when isForceUpdate is true.
            if (ActivityStatusGridName.IsBusy || (_profile != null && !isForceUpdate))
                return;

            try
            {
                // The overlay spinner is suppressed when pull-to-refresh already shows its own
                // indicator.
                ActivityStatusGridName.IsBusy = !RefreshViewName.IsRefreshing;
                ActivityStatusGridName.ShowMessage = false;

                var response = await _profileService.GetMyProfile(_authenticationService.UserName);
                if (response?.ProfileInfo != null)
                {
                    ActivityStatusGridName.ShowMessage = false;
                    _profile = response.ProfileInfo;

                    ProfileImageName.Source = _profile.ImageSource;
                    SpanFirstName.Text = _profile.Firstname.ToUpper();
                    SpanLastName.Text = _profile.Lastname.ToUpper();
                    SpanLastName.FontSize = SetFontSize(_profile.Lastname);
                    CountryFlagImageName.Source = _profile.CountryFlagResourceId;
                    ProfileStatusLabelName.Text = _profile.Status;
                    ProfilePrizeMoneyLabelName.Text = _profile.PrizeMoneyDisplay;
                    BindableLayout.SetItemsSource(TeamMembersStackName, _profile.TeamMembers);
                    PlayerRankingFrameName.SetRanking(_profile.Ranking);

                    // The label shows if any member has any of the three permissions pending. An
                    // empty member list leaves it hidden.
                    PendingStatusLabelName.IsVisible = _profile.TeamMembers.Any(k =>
                        k.CanManageMyProfile == PermissionStatus.Pending ||
                        k.CanManagerMyEntries == PermissionStatus.Pending ||
                        k.CanManageMyBankDetails == PermissionStatus.Pending);

                    // Adding is disabled only at exactly 8 members. For example, 7 members keeps
                    // the button enabled and formats 7 into the message, while 8 shows the full
                    // message.
                    bool canAddMember = _profile?.TeamMembers?.Count != 8;
                    AddTeamMemberButtonName.IsEnabled = canAddMember;
                    TeamMemberLabelName.Text = canAddMember
                        ? string.Format(Localization.Resources.TeamMemberMsg, _profile.TeamMembers.Count)
                        : Localization.Resources.TeamMemberFullMsg;

                    // The country name is looked up once by matching CountryId to CountryCode
                    // case-insensitively. If nothing matches, it stays null and the lookup repeats
                    // on the next load.
                    if (string.IsNullOrEmpty(_countryName))
                        CountryLabelName.Text = _countryName = App.Countries.FirstOrDefault(k => string.Compare(k.CountryId, _profile.CountryCode, true) == 0)?.CountryName;

                    MyAccountButtonName.IsVisible = ProfileInfoGridName.IsVisible = true;
                }
                else
                {
                    ActivityStatusGridName.Message = Localization.Resources.EmptyMsg;
                    ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                    ActivityStatusGridName.ShowMessage = true;
                    MyAccountButtonName.IsVisible = ProfileInfoGridName.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                // Clearing busy in finally keeps the guard at the top from blocking later loads
                // after a failure.
                ActivityStatusGridName.IsBusy = false;
            }
        }

        private DataTemplate CreateTeamMemberTemplate() => new DataTemplate(() =>
        {
            var memberFrame = new TeamMemberFrame();
            memberFrame.EditMemberTapped += EditMember_Tapped;
            return memberFrame;
        });
    }
}
