/*
 * Shows the details of one benefit, looked up by its ID through the benefits service. LoadPageData
 * is the single loading path, called when the page appears and by OnRefreshing. It fetches only
 * when nothing is cached yet or a refresh is running. It then fills the web view with the HTML
 * body and the image, and shows the email and call buttons only when that contact value is
 * non-empty. An empty response or an exception shows a message in the status grid instead.
 */
using TALVENOR.Features.Audit;
using TALVENOR.Features.Benefits.Models;
using TALVENOR.Features.Benefits.Service;
using TALVENOR.Features.Localization;
using TALVENOR.Models.Enums;
using TALVENOR.Templates.NavBars;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Benefits
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BenefitDetailsPage : Framework.ContentBasePage
    {
        private readonly IAllBenefitsService _allBenefitsService;
        private string _benefitID;
        /// <summary>
        /// Last loaded details. They stay null until the first load returns content, and that null
        /// is what lets LoadPageData fetch.
        /// </summary>
        private BenefitDetails _benefitDetails;

        public BenefitDetailsPage() : base()
        {
            InitializeComponent();

            _allBenefitsService = ServiceLocator.Instance.Resolve<IAllBenefitsService>();
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = Application.Current.Resources["BackArrowIconDark"] as FontImageSource,

                Command = new Command(async () => await OnBackPress()),
            });
            // A "theme" message from App reloads the page through OnRefreshing, which forces a
            // fetch even when details are already cached.
            MessagingCenter.Instance.Subscribe(this, "theme", (App sender) =>
            {
                OnRefreshing(null, null);
            });
        }

        /// <summary>
        /// Chains to the parameterless constructor so setup runs first. The ID must be set before
        /// the page appears, or the service is asked for a null ID.
        /// </summary>
        public BenefitDetailsPage(string benefitsId) : this()
        {
            _benefitID = benefitsId;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Both buttons start hidden, and only a load that returns content makes them visible.
            EmailButton.IsVisible = CallButton.IsVisible = false;
            ActitivtyStatusGridName.IsBusy = true;
            await LoadPageData();
            ActitivtyStatusGridName.IsBusy = false;
            PZTelemetryService.SetName("BenefitDetails", "BenefitDetails");
            await PZTelemetryService.SendAuditInfo("BenefitDetails", ActionType.PageLoad, LogType.Message);
        }

        private async void OnEmailTapped(object obj, EventArgs e)
        {
            try
            {
                // Failures while opening the mail composer are recorded to telemetry, not shown to
                // the user.
                await EmailTask.SendEmail("Quatezo", "", new List<string>() { _benefitDetails?.EmailDetails?.EmailID });
            }
            catch (Exception exception)
            {
                PZTelemetryService.TrackException(exception);
            }
        }

        private void OnCallTapped(object obj, EventArgs e)
        {
            try
            {
                PhoneDialer.Open(_benefitDetails?.PhoneDetails?.Number);
            }
            catch (Exception exception)
            {
                PZTelemetryService.TrackException(exception);
            }
        }

        private async Task LoadPageData()
        {
            try
            {
                // With details cached and no refresh running, nothing is fetched. Reappearing
                // after a load skips the call, while a pull or theme change refetches.
                if (_benefitDetails == null || RefreshViewName.IsRefreshing)
                {
                    var data = await _allBenefitsService.GetBenefitDetails(_benefitID);
                    // A null response or null content leaves any earlier details in place and
                    // shows the informational empty message.
                    if (data?.Content != null)
                    {
                        _benefitDetails = data.Content;
                        WebView.Source = _benefitDetails.BodyHtml;
                        BenfitImage.Source = _benefitDetails.ImageUri;
                        EmailButton.IsVisible = string.IsNullOrEmpty(_benefitDetails?.EmailDetails?.EmailID) == false;
                        CallButton.IsVisible = string.IsNullOrEmpty(_benefitDetails?.PhoneDetails?.Number) == false;
                        ActitivtyStatusGridName.ShowMessage = false;
                    }
                    else
                    {
                        ActitivtyStatusGridName.ShowMessage = true;
                        ActitivtyStatusGridName.MessageType = MessageTypes.InformationMsg;
                        ActitivtyStatusGridName.Message = Localization.Resources.EmptyMsg;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure, including from the service call, switches the grid to the error
                // message.
                ActitivtyStatusGridName.ShowMessage = true;
                ActitivtyStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActitivtyStatusGridName.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(exception);
            }
        }

        public async void OnRefreshing(object sender, EventArgs e)
        {
            // The flag is set before loading because LoadPageData reads it to bypass the cache.
            RefreshViewName.IsRefreshing = true;
            await LoadPageData();
            RefreshViewName.IsRefreshing = false;
        }
    }
}
