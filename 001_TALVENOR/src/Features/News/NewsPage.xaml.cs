/*
 * Shows the news list and opens an article's detail page when its item is tapped. Articles are
 * fetched when the page first appears and again on each pull-to-refresh, then bound into the list
 * layout. The cached list acts as the flag that skips refetching on later appearances. The refresh
 * view's IsRefreshing state forces a reload. When a load comes back empty or fails, the status
 * grid shows a message instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Home;
using TALVENOR.Features.Localization;
using TALVENOR.Features.News.Models;
using TALVENOR.Features.News.Service;
using TALVENOR.Framework;
using TALVENOR.Models.Enums;
using TALVENOR.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Articles = TALVENOR.Features.News.Models.Articles;

namespace TALVENOR.Features.News
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsPage : ContentBasePage
    {
        private readonly INewsArticleService _newsArticleService;

        private List<Articles> _articles;

        public NewsPage()
        {
            InitializeComponent();

            // Whichever implementation the locator returns, live or file-based, supplies the
            // articles.
            _newsArticleService = ServiceLocator.Instance.Resolve<INewsArticleService>();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            ActivityStatusGridName.IsBusy = true;
            // LoadData catches its own exceptions, so the busy indicator is cleared and telemetry
            // is still sent even when the fetch fails.
            await LoadData();

            ActivityStatusGridName.IsBusy = false;
            PZTelemetryService.SetName("News", "News");
            await PZTelemetryService.SendAuditInfo("News", ActionType.PageLoad, LogType.Message, 0);
        }
        private async void OnNewsItemSelectedTapped(object sender, EventArgs e)
        {
            var selectedContentView = sender as ContentView;
            // Each item's binding context is the Articles instance bound through the layout's item
            // source, so any other sender or context does nothing.
            var selectedItem = (selectedContentView?.BindingContext) as Articles;

            if (selectedItem != null)
            {
                await NavigateToAsync(new ArticleDetailsPage(selectedItem.ArticleId));
            }
        }

        private async Task LoadData()
        {
            try
            {
                // Returning to the page reuses the cached list. OnRefreshing sets IsRefreshing
                // before calling here, so a pull always fetches again.
                if (_articles == null || RefreshViewName.IsRefreshing)
                {
                    var articlesList = await _newsArticleService.GetNewsArticlesList();
                    // An empty list is handled like a missing one. On a refresh, the previously
                    // bound items stay on screen under the message.
                    if (articlesList?.Content != null && articlesList?.Content.Count > 0)
                    {
                        _articles = articlesList.Content;
                        BindableLayout.SetItemsSource(NewsSectionList, _articles);
                        ActivityStatusGridName.ShowMessage = false;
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
                PZTelemetryService.TrackException(ex);
            }
        }

        public async void OnRefreshing(object sender, EventArgs e)
        {
            RefreshViewName.IsRefreshing = true;
           await LoadData();
            RefreshViewName.IsRefreshing = false;

        }
    }
}
