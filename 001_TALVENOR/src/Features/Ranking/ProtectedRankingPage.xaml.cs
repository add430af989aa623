/*
 * Shows a player's protected ranking for the current event year and lets them apply for one. On
 * first appearance the page sets the Initial visual state and loads a summary from the protected
 * ranking service. A summary whose status is neither null nor D fills the rank, date and
 * tournament spans and switches the page to Approved. A null or D status makes the page choose
 * between CanApply and Applied from an applied date kept in AppConfigStore. Applying asks for
 * confirmation, calls the service, and on success stores an expected approval time so later loads
 * show Applied until that time passes. ActivityIndicator.IsBusy guards loading and applying
 * against running together, and the same indicator shows errors and the retry button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Config;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Xamarin.Forms;

namespace TALVENOR.Features.Ranking
{
    public partial class ProtectedRankingPage : ContentBasePage
    {
        /// <summary>
        /// Resolved once in the constructor and used both to fetch the summary and to submit an
        /// application.
        /// </summary>
        private readonly IProtectedRankingService _prService;

        /// <summary>
        /// Stays null until a load returns a usable status, so OnAppearing keeps reloading on each
        /// visit until then.
        /// </summary>
        private RankingSummary _rankingSummary;

        public ProtectedRankingPage()
        {
            InitializeComponent();
            _prService = ServiceLocator.Instance.Resolve<IProtectedRankingService>();

            // Swaps the back button icon for the dark arrow and sends back presses through
            // OnBackPress.
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () =>
                {
                    await OnBackPress();
                })
            });
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Only reloads while no approved summary is cached, but telemetry below is sent on
            // every appearance.
            if (_rankingSummary == null)
            {
                OnApplyVisualState(PRApplicationState.Initial);

                await LoadPageData();
            }

            PZTelemetryService.SetName("ProtectedRanking", "ProtectedRanking");
            await PZTelemetryService.SendAuditInfo("ProtectedRanking", ActionType.PageLoad, LogType.Message);
        }

        private async Task LoadPageData()
        {
            // A load or apply already in progress makes this call return without doing anything.
            if (ActivityIndicator.IsBusy)
            {
                return;
            }

            ActivityIndicator.IsBusy = true;

            try
            {
                // Clears any previous error and retry button before the new attempt.
                ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;

                var summary = await _prService.GetProtectedRankingSummary(App.UserSession.PlayerId, App.CurrentSettings.CurrentEventYear);

                if (summary != null)
                {
                    // A null or D status counts as no protected ranking, so _rankingSummary stays
                    // null and the state comes from the stored applied date.
                    if (summary.RankingStatus == null || summary.RankingStatus == RankingStatus.D)
                    {
                        OnApplyVisualState(CanApplyForPR());

                        return;
                    }

                    _rankingSummary = summary;
                    SetRankingSummaryData();

                    OnApplyVisualState(PRApplicationState.Approved);
                    // Once approved, the stored applied date is cleared so a later null or D
                    // status shows CanApply instead of Applied.
                    AppConfigStore.PRAppliedDate = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // The retry button shown here calls OnRetryTapped, which runs this load again.
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                ActivityIndicator.ShowMessage = true;

                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        private void SetRankingSummaryData()
        {
            SinglesRankDisplaySpan.Text = _rankingSummary.SinglesRankDisplay;
            DoublesRankDisplaySpan.Text = _rankingSummary.DoublesRankDisplay;
            // Dates show as two-digit day, abbreviated month and four-digit year; a null date sets
            // null text on the span.
            EligibleDateSpan.Text = _rankingSummary?.EligibleDate?.ToString("dd MMM yyyy");
            ExpirationDateSpan.Text = _rankingSummary?.ExpirationDate?.ToString("dd MMM yyyy");
            SinglesRankingRemainingDisplaySpan.Text = _rankingSummary.SinglesRankingRemainingDisplay;
            DoublesRankingRemainingDisplaySpan.Text = _rankingSummary.DoublesRankingRemainingDisplay;

            var singlesTournaments = _rankingSummary.Tournaments.Where(K => K.IsDoubles == false).ToList();
            var doubleTournaments = _rankingSummary.Tournaments.Where(K => K.IsDoubles == true).ToList();

            var tournaments = new List<TournamentsWithPR>();

            // Builds one row per index up to the longer list. For example, 3 singles and 1 doubles
            // give 3 rows numbered 1 to 3, with DoubleEventName set on row 1 and null on rows 2
            // and 3.
            for (int count = 0; count < (singlesTournaments?.Count >= doubleTournaments?.Count ? singlesTournaments?.Count : doubleTournaments?.Count); count++)
            {
                tournaments.Add(new TournamentsWithPR
                {
                    Index = count + 1,
                    Name = singlesTournaments?.Count > count ? singlesTournaments[count].Name : null,
                    DoubleEventName = doubleTournaments?.Count > count ? doubleTournaments[count].Name : null
                });
            }

            PRTournamentsFrame.Tournaments = tournaments;
        }

        /// <summary>
        /// Returns Applied only while the stored expected approval time is still in the future; an
        /// empty value or a time already passed gives CanApply.
        /// </summary>
        private PRApplicationState CanApplyForPR()
        {
            var prAppliedDate = AppConfigStore.PRAppliedDate;

            if (string.IsNullOrEmpty(prAppliedDate))
            {
                return PRApplicationState.CanApply;
            }

            // Parses the string written in OnApply_Clicked.
            var prApplyDate = DateTime.Parse(prAppliedDate);

            if (DateTime.UtcNow < prApplyDate)
            {
                return PRApplicationState.Applied;
            }

            return PRApplicationState.CanApply;
        }

        private async void OnApply_Clicked(object sender, EventArgs e)
        {

            // The busy check comes after the confirmation dialog, so the dialog can open during a
            // load.
            if (await DisplayAlert(Localization.Resources.AlertPopupText, Localization.Resources.PRApplyMessage, Localization.Resources.YesBtnText, Localization.Resources.NoBtnText))
            {
                if (ActivityIndicator.IsBusy)
                {
                    return;
                }

                ActivityIndicator.IsBusy = true;

                try
                {
                    ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;

                    var applyResult = await _prService.ApplyProtectedRanking(App.UserSession.PlayerId);

                    if (applyResult)
                    {
                        // Expected approval time is now plus PRApprovalPeriod minutes, converted
                        // to UTC so it can be compared with DateTime.UtcNow in CanApplyForPR; a
                        // period of 60 shows Applied for the next hour.
                        var prApplyDate = DateTime.Now;
                        prApplyDate = prApplyDate.AddMinutes(App.CurrentSettings.PRApprovalPeriod);
                        prApplyDate = prApplyDate.ToUniversalTime();

                        AppConfigStore.PRAppliedDate = prApplyDate.ToString();
                        OnApplyVisualState(PRApplicationState.Applied);
                    }
                    else
                    {
                        // When the service returns false, the error is shown without a retry
                        // button.
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.IsTryAgainButtonVisible = false;
                        ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                        ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                    }
                }
                catch (Exception ex)
                {
                    // The retry button shown here reruns LoadPageData, not the apply call.
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = true;
                    ActivityIndicator.MessageType = MessageTypes.ErrorMsg;
                    ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                    PZTelemetryService.TrackException(ex);
                }
                finally
                {
                    ActivityIndicator.IsBusy = false;
                }
            }
        }

        private void OnApplyVisualState(PRApplicationState state)
        {
            // Sends the enum member name as the state to all three views; each view needs a visual
            // state with that exact name for the switch to take effect.
            VisualStateManager.GoToState(PRNotAppliedView, state.ToString());
            VisualStateManager.GoToState(PRAppliedView, state.ToString());
            VisualStateManager.GoToState(PRApprovedView, state.ToString());
        }

        private async void OnRetryTapped(object sender, EventArgs e)
        {
            // Hides the old error before the reload; LoadPageData does nothing if the page is
            // already busy.
            ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;
            await LoadPageData();
        }
    }
}
