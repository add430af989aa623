/*
 * Shows one article's details, fetched by the id passed to the constructor. Each time the page
 * appears it shows a busy indicator, loads the article through the home service and fills the
 * image, title, subtitle, document-link list and HTML body, then sends a page-load audit event.
 * Pull-to-refresh reloads the article through the same method. Tapping a document link opens the
 * email composer for mailto links, the phone dialer for tel links, or an external launch for
 * anything else. Failures in loading or tapping show an error message and are reported to
 * telemetry.
 */
namespace TALVENOR.Features.Home
{
    using TALVENOR.Features.Audit;
    using TALVENOR.Features.Localization;
    using TALVENOR.Framework;
    using TALVENOR.Models.Enums;
    using TALVENOR.Utils;
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Defines the <see cref="ArticleDetailsPage" />.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticleDetailsPage : ContentBasePage
    {
        /// <summary>
        /// Defines the HomeService.
        /// </summary>
        private readonly IHomeService HomeService;

        /// <summary>
        /// Defines the articleId.
        /// </summary>
        private string articleID;

        /// <summary>
        /// Gets the ViewDocumentCommand.
        /// </summary>
        public ICommand ViewDocumentCommand { get; set; }

        /// <summary>
        /// Cached result of the last successful load. While it is non-null, later appearances reuse
        /// it instead of fetching again.
        /// </summary>
        public ArticleDetails ArticleDetails;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArticleDetailsPage"/> class.
        /// </summary>
        public ArticleDetailsPage()
        {
            InitializeComponent();
            // Routes the shell back button through OnBackPress instead of the default navigation.
            Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())
            });
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArticleDetailsPage"/> class.
        /// </summary>
        /// <param name="articleId">The articleId.</param>
        public ArticleDetailsPage(string articleId)
            : this()
        {
            articleID = articleId;
            // The service is resolved only here. The parameterless constructor leaves articleID
            // null, so LoadArticleDetails does nothing for such a page.
            HomeService = ServiceLocator.Instance.Resolve<IHomeService>();
        }

        /// <summary>
        /// The OnAppearing.
        /// </summary>
        protected override async void OnAppearing()
        {

            base.OnAppearing();
            activityGrid.IsBusy = true;

            // Awaited so the busy indicator stays on until loading finishes. LoadArticleDetails
            // catches its own exceptions, so the indicator is also cleared after a failed load.
            await LoadArticleDetails();

            activityGrid.IsBusy = false;

            // Trigger Analytics
            await PZTelemetryService.SendAuditInfo("ArticleDetails", ActionType.PageLoad, LogType.Message, 0);
        }

        /// <summary>
        /// The RefreshView_Refreshing.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private async void RefreshView_Refreshing(object sender, EventArgs e)
        {
            // Set before loading because LoadArticleDetails refetches a cached article only while
            // IsRefreshing is true.
            RefreshView.IsRefreshing = true;

            await LoadArticleDetails();

            RefreshView.IsRefreshing = false;
        }

        /// <summary>
        /// The LoadArticleDetails.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        private async Task LoadArticleDetails()
        {
            if (articleID != null)
            {
                try
                {
                    // Fetches on the first load or during a pull-to-refresh. Otherwise the cached
                    // ArticleDetails and the controls already filled from it stay as they are.
                    if (ArticleDetails == null || RefreshView.IsRefreshing)
                    {
                        var details = await HomeService.GetArticleDetailsAsync(articleID);
                        // A null result shows the empty message and keeps any previously cached
                        // ArticleDetails.
                        if (details != null)
                        {
                            ArticleDetails = details;
                            imageUri.Source = ArticleDetails.ImageUri;
                            activityGrid.ShowMessage = false;
                            labelTitile.Text = details.Title;
                            labelSubText.Text = details.SubText;
                            // Each link item becomes the BindingContext of its template, which the
                            // tap handler reads back from the sender button.
                            BindableLayout.SetItemsSource(DocumentLinksLayout, ArticleDetails.DocumentLink);

                            webView.Source = ArticleDetails.BodyHtml;
                        }
                        else
                        {
                            activityGrid.ShowMessage = true;
                            activityGrid.MessageType = MessageTypes.InformationMsg;
                            activityGrid.Message = Localization.Resources.EmptyMsg;
                        }
                    }
                }
                catch (Exception ex)
                {
                    activityGrid.ShowMessage = true;
                    activityGrid.MessageType = MessageTypes.ErrorMsg;
                    activityGrid.Message = Localization.Resources.ErrorMessage;
                    PZTelemetryService.TrackException(ex);
                }
            }
        }
        const string emailPre = "mailto:";
        const string telPre = "tel:";
        private async void QUATEZODocumentFrame_ViewDocumentTapped(object sender, EventArgs e)
        {
            try
            {
                var linkContext = (sender as Button).BindingContext as DocumentLinks;
                var link = linkContext.Url;

                if (link.StartsWith(emailPre))
                {
                    var sub = link.Contains("=") ? Uri.UnescapeDataString(link.Split('=')[1].Split('&')[0]) : "";
                    var toEmail = link.Split(':')[1].Split('?')[0];
                    await EmailTask.SendEmail(sub, "", new System.Collections.Generic.List<string>() { toEmail });
                }
                else if (link.StartsWith(telPre))
                {
                    // Passes the text after the first ':' to the dialer, so "tel:12345" dials
                    // "12345".
                    PhoneDialer.Open(link.Split(':')[1]);
                }
                else
                {
                    // Any link that starts with neither prefix is launched as an external site.
                    await LaunchExternalSite(link);
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading the link or opening the target is shown in the same
                // error banner used for load failures.
                activityGrid.ShowMessage = true;
                activityGrid.MessageType = MessageTypes.ErrorMsg;
                activityGrid.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
        }

    }
}
