/*
 * Shows the article resources that match the signed-in user's role, loading them when the page
 * appears and on pull-to-refresh. LoadMenus is the shared path: it fetches the menu list through
 * the news resource service, keeps the articles that match the role, and either fills the
 * collection or shows a status message on the activity grid. The refresh handler sets the refresh
 * flag before it calls LoadMenus, which lets a reload pass the method's already-loaded check.
 * Tapping an item opens a detail page for that article's id.
 */
using TALVENOR.Features.Audit;
using TALVENOR.Framework;
using TALVENOR.Framework.Authorization;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TALVENOR.Features.ArticleResource
{
    public partial class ResourceMenuPage : ContentBasePage
    {
        private readonly INewsResourceService _newsResourceService;
        public ResourceMenuPage()
        {
            InitializeComponent();

            _newsResourceService = ServiceLocator.Instance.Resolve<INewsResourceService>();

            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior()
            {
                IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
                Command = new Command(async () => await OnBackPress())
            });

            ShellHeaderTemplateName.HeaderText = Localization.Resources.ResourceText.ToUpper();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await LoadMenus();

            await PZTelemetryService.SendAuditInfo("Resource", ActionType.PageLoad, LogType.Message);
        }

        private async Task LoadMenus()
        {
            try
            {
                // Fetches only when nothing is loaded yet or a pull-to-refresh is in progress.
                // Appearing again with items already shown keeps the current list and skips the
                // service call.
                if (ResourceCollection.ItemsSource == null || RefreshView.IsRefreshing)
                {
                    // The busy indicator appears only on the first load, because the refresh view
                    // shows its own spinner while refreshing.
                    ActivityStatusGridName.IsBusy = (!RefreshView.IsRefreshing);

                    var resources = await _newsResourceService.GetArticlesMenuList();

                    if (resources != null && resources.Any())
                    {
                        var articles = new System.Collections.Generic.List<ArticleResources>();

                        resources.ForEach(article =>
                        {
                            // A null Roles list makes this null, which is not equal to true, so
                            // articles without roles are dropped.
                            if (article.Roles?.Any(k => k == App.UserSession.Role) == true)
                            {
                                articles.Add(article);
                            }
                        });

                        // ItemsSource is set only when something matched. If nothing matched, any
                        // earlier list stays bound while the empty message is shown.
                        if (articles.Any())
                        {
                            ResourceCollection.ItemsSource = articles;

                            ActivityStatusGridName.ShowMessage = false;
                        }
                        else
                        {
                            ActivityStatusGridName.ShowMessage = true;
                            ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                            ActivityStatusGridName.Message = Localization.Resources.EmptyMsg;
                        }
                    }
                    else
                    {
                        ActivityStatusGridName.ShowMessage = true;
                        ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                        ActivityStatusGridName.Message = Localization.Resources.EmptyMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = Localization.Resources.ErrorMessage;
                // The finally block still runs after this return and clears the busy flag.
                PZTelemetryService.TrackException(ex);
                return;
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        private void OnResourceItemSelectedTapped(object sender, EventArgs e)
        {
            // Only a tapped view whose binding context is an ArticleResources triggers navigation.
            if ((sender as Features.News.NewsArticleView).BindingContext is ArticleResources article)
            {
                NavigateToAsync(new ResourceDetailPage(article.ArticleId));
            }
        }

        private async void OnRefreshing(object sender, EventArgs e)
        {
            // Set before loading so LoadMenus fetches again even when items are already bound,
            // then cleared after the load to stop the spinner.
            RefreshView.IsRefreshing = true;
            await LoadMenus();
            RefreshView.IsRefreshing = false;
        }
    }
}
