/*
 * Fetches the news list from the server through a Refit-generated client.
 */
using TALVENOR.Features.News.Models;
using TALVENOR.Utils;
using Refit;
using System;
using System.Threading.Tasks;

namespace TALVENOR.Features.News.Service
{
    public class NewsArticleService : INewsArticleService
    {
        private readonly INewsArticleAPI NewsArticleAPI;
        public NewsArticleService()
        {
            // The base address is read once, at construction, so later changes to the settings do
            // not reach this instance.
            NewsArticleAPI = RestService.For<INewsArticleAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }
        public async Task<NewsArticles> GetNewsArticlesList()
        {
            return await NewsArticleAPI.GetNewsArticlesList();
        }
    }
}
