using System;
using System.Threading.Tasks;
using TALVENOR.Controls;
using TALVENOR.Framework.Authorization;
using TALVENOR.Framework.Logs;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TALVENOR.Framework
{
    /// <summary>
    /// Base of the app's pages: telemetry, role checks, and the navigation helpers they share.
    /// </summary>
    public class ContentBasePage : ContentPage
    {
        protected readonly ITelemetryService PZTelemetryService;
        protected readonly IAuthorizationService AuthorizationManager;
        protected readonly ITracker Tracker;

        public ContentBasePage()
        {
            PZTelemetryService = ServiceLocator.Instance.Resolve<ITelemetryService>();
            AuthorizationManager = ServiceLocator.Instance.Resolve<IAuthorizationService>();
            Tracker = ServiceLocator.Instance.Resolve<ITracker>();
        }

        /// <summary>
        /// Goes back one page in this page's navigation stack.
        /// </summary>
        public virtual Task OnBackPress()
        {
            return Navigation.PopAsync();
        }

        /// <summary>
        /// Pushes on the app's current stack, so a page already popped (the receipt's Done pops to
        /// the root first) still opens the next one.
        /// </summary>
        public Task NavigateToAsync(Page page)
        {
            return Application.Current.MainPage.Navigation.PushAsync(page);
        }

        /// <summary>
        /// Closes this page when it was pushed modally.
        /// </summary>
        protected Task NavigateModallyBackToAsync()
        {
            return Navigation.PopModalAsync();
        }

        /// <summary>
        /// Opens the address outside the app, in the system browser.
        /// </summary>
        protected Task LaunchExternalSite(string url)
        {
            return Browser.OpenAsync(url);
        }

        /// <summary>
        /// Runs a load with the grid's busy indicator; false shows the empty message, a failure the
        /// error message with a retry.
        /// </summary>
        protected async Task RunLoad(ActivityStatusGrid activityIndicator, Func<Task<bool>> load)
        {
            activityIndicator.IsBusy = true;
            activityIndicator.ShowMessage = activityIndicator.IsTryAgainButtonVisible = false;
            try
            {
                if (!await load())
                {
                    activityIndicator.Message = Features.Localization.Resources.EmptyMsg;
                    activityIndicator.MessageType = MessageTypes.InformationMsg;
                    activityIndicator.ShowMessage = true;
                }
            }
            catch (Exception ex)
            {
                activityIndicator.Message = Features.Localization.Resources.ErrorMessage;
                activityIndicator.MessageType = MessageTypes.ErrorMsg;
                activityIndicator.IsTryAgainButtonVisible = activityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                activityIndicator.IsBusy = false;
            }
        }
    }
}
