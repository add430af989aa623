using System.Threading.Tasks;
using TALVENOR.Framework.Authorization;
using TALVENOR.Framework.Logs;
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

        public Task NavigateToAsync(Page page)
        {
            return Navigation.PushAsync(page);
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
    }
}
