/*
 * Shows tournament weeks fetched from the find-partner service, with a busy indicator, an
 * information message when no weeks come back and an error message when the fetch throws. The
 * weeks are fetched once and kept in _tournamentWeeks, and later appearances reuse them. A
 * pull-to-refresh forces a new fetch, which the refresh handler signals by setting IsRefreshing
 * before calling the shared loader.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Home;
using TALVENOR.Framework;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace TALVENOR.Features.Partner
{
    public partial class FindPartnerPage : ContentBasePage
    {
        private readonly IFindPartnerService _findPartnerService;
        /// <summary>
        /// Stays null until a fetch returns at least one week, so after an empty or failed result
        /// the next appearance fetches again.
        /// </summary>
        List<TournamentWeekData> _tournamentWeeks;

        public FindPartnerPage()
        {
            InitializeComponent();
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = Application.Current.Resources["BackArrowIconDark"] as FontImageSource,
                Command = new Command(async () => await OnBackPress())
            });
            _findPartnerService = ServiceLocator.Instance.Resolve<IFindPartnerService>();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The audit call below runs only after loading finishes, so the page-load event is
            // sent once the list or a message is shown.
            ActivityStatusGridName.IsBusy = true;
            await LoadPageData();
            ActivityStatusGridName.IsBusy = false;

            PZTelemetryService.SetName("FindPartner", "FindPartner");
            await PZTelemetryService.SendAuditInfo("FindPartner",
                Audit.ActionType.PageLoad, Audit.LogType.Message, 0);
        }

        async System.Threading.Tasks.Task LoadPageData()
        {
            try
            {
                // Fetch on first load or during a pull-to-refresh, and otherwise keep the list
                // that is already bound.
                if (_tournamentWeeks == null || RefreshViewName.IsRefreshing)
                {
                    var result = await _findPartnerService.FindPartnerAsync();

                    // A null result, null week content, null weeks or zero weeks all fall to the
                    // information-message branch.
                    if (result?.WeekContent?.Weeks != null && result.WeekContent.Weeks.Any())
                    {
                        _tournamentWeeks = result.WeekContent?.Weeks;
                        BindableLayout.SetItemsSource(TournamentWeekList, _tournamentWeeks);
                        FindPartnerTextLabel.IsVisible = true;
                        ActivityStatusGridName.ShowMessage = false;
                    }
                    else
                    {
                        ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                        ActivityStatusGridName.Message = Features.Localization.Resources.EmptyMsg;
                        FindPartnerTextLabel.IsVisible = false;
                        ActivityStatusGridName.ShowMessage = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                FindPartnerTextLabel.IsVisible = false;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Features.Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
        }

        public async void OnRefreshing(object sender, EventArgs e)
        {
            // Set before loading because, once weeks are cached, LoadPageData fetches again only
            // while IsRefreshing is true.
            RefreshViewName.IsRefreshing = true;
            await LoadPageData();
            RefreshViewName.IsRefreshing = false;
        }
    }
}
