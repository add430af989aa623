/*
 * Shows one article resource. On appearing, the page fetches the article by id through the
 * resolved news resource service and fills the title, subtext, image, an HTML body in a web view
 * and an optional list of document links, then sends a page-load audit. Pull-to-refresh and the
 * theme-change handler set RefreshView.IsRefreshing before calling LoadData, and that flag is what
 * lets a reload get past the already-loaded check. Tapping a document link opens mailto: links in
 * the email composer, tel: links in the dialer, and any other link as an external site.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Home;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ArticleResource
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResourceDetailPage : ContentBasePage
    {
        private readonly INewsResourceService _newsResourceService;
        private readonly string _resourceId;
        /// <summary>
        /// Holds the last loaded article; once it is non-null, later appearances skip the fetch
        /// unless a refresh is in progress.
        /// </summary>
        private ArticleResources articleResources;
   
        public ResourceDetailPage()
        {
            InitializeComponent();

            _newsResourceService = ServiceLocator.Instance.Resolve<INewsResourceService>();
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior()
            {
                IconOverride = Application.Current.Resources["BackArrowIconDark"] as FontImageSource,
                Command = new Command(async () => { await OnBackPress(); })
            });

        }

        /// <summary>
        /// Chains to the parameterless constructor so the service and back-button behavior are set
        /// up first; that constructor alone leaves _resourceId null.
        /// </summary>
        public ResourceDetailPage(string articleId) : this()
        {
            _resourceId = articleId;
        }


        protected async override void OnAppearing()
        {
            base.OnAppearing();
            await LoadData();
            await PZTelemetryService.SendAuditInfo("ResourceDetail", ActionType.PageLoad, LogType.Message, 0);

        }

        private async void Current_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            RefreshView.IsRefreshing = true;
            await LoadData();
            RefreshView.IsRefreshing = false;
        }

        async System.Threading.Tasks.Task LoadData()
        {
            try
            {

                // The first appearance loads the article, and returning to the page reuses it. A
                // pull-to-refresh sets IsRefreshing to true, so it fetches again.
                if (articleResources == null || RefreshView.IsRefreshing)
                {
                    // The busy overlay is shown only for the initial load, because during a
                    // refresh the RefreshView shows its own indicator.
                    activityGrid.IsBusy = !RefreshView.IsRefreshing;

                    var data = await _newsResourceService.GetArticleResourceData(_resourceId);

                    // When the service returns null, only the empty message is set, so content
                    // from an earlier load stays on screen.
                    if (data != null)
                    {
                        
                        articleResources = data;
                        activityGrid.ShowMessage = false;
                        labelTitile.Text = data.Title;
                        labelSubText.Text = data.SubText;
                        imageUri.Source = data.ImageUri;
                        webView.Source = new HtmlWebViewSource()
                        {

                            Html = WebviewConfiguration.AlterDefaultStyle(data?.Body),
                        };


                        // The link list is hidden when there are no links, whether the list is
                        // null or empty.
                        if (data.DocumentLink != null && data.DocumentLink.Any())
                        {
                            BindableLayout.SetItemsSource(DocumentLinkStack, data.DocumentLink);
                            DocumentLinkStack.IsVisible = true;
                        }
                        else DocumentLinkStack.IsVisible = false;

                    }
                    else
                    {
                        activityGrid.ShowMessage = true;
                        activityGrid.MessageType = MessageTypes.InformationMsg;
                        activityGrid.Message = Localization.Resources.EmptyMsg;

                    }



                }
            }
            catch (Exception e)
            {

                activityGrid.ShowMessage = true;

                activityGrid.MessageType = MessageTypes.ErrorMsg;
                activityGrid.Message = Localization.Resources.ErrorMessage;

                PZTelemetryService.TrackException(e);
            }

            finally
            {
                // Clears the overlay after a successful load, an empty result or a caught
                // exception.
                activityGrid.IsBusy = false;
            }

        }


        private async void OnRefreshing(object sender, EventArgs e)
        {
            RefreshView.IsRefreshing = true;
            await LoadData();
            RefreshView.IsRefreshing = false;

        }


        private async void OnViewDocumentTapped(object sender, EventArgs e)
        {
            try
            {

                // Each button's BindingContext is the DocumentLinks item that BindableLayout bound
                // to that row.
                var selectedLink = (sender as Button).BindingContext as DocumentLinks;

                if (selectedLink != null)
                {

                    if (selectedLink.Url.StartsWith("mailto:"))
                    {
                        var subjectParts = selectedLink.Url.Split('=');
                        var emailSubject = subjectParts.Length > 1 ? Uri.UnescapeDataString(subjectParts[1].Split('&')[0]) : "";
                        var emailAddress = selectedLink.Url.Split(':')[1].Split('?')[0];
                        await EmailTask.SendEmail(emailSubject, "", new List<string>() { emailAddress });
                        return;
                    }
                    if (selectedLink.Url.StartsWith("tel:"))
                    {
                        // For "tel:12345", the dialer receives "12345".
                        PhoneDialer.Open(selectedLink.Url.Split(':')[1]);
                        return;
                    }
                    await LaunchExternalSite(selectedLink.Url);

                }


            }
            catch (Exception ex)
            {
                // Failures are only sent to telemetry, and the user sees no message.
                PZTelemetryService.TrackException(ex);

            }
        }
    }
}
