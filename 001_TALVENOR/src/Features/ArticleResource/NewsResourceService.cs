/*
 * Fetches news articles from the backend through a Refit-generated client. It mirrors the mock
 * service's contract, and both methods unwrap the response wrapper the same way. The client is
 * built once per instance from an authenticating HttpClient that points at the configured service
 * URL.
 */
using Refit;
using TALVENOR.Utils;
using TALVENOR.Framework.Authorization;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace TALVENOR.Features.ArticleResource
{
    public class NewsResourceService : INewsResourceService
    {
        private readonly INewsResourceAPI NewsResourceAPI;
        /// <summary>
        /// App.CurrentSettings must already be loaded when this constructor runs, because it reads
        /// the base service URL here once; later changes to that setting do not affect this
        /// instance.
        /// </summary>
        public NewsResourceService()
        {
            NewsResourceAPI = RestService.For<INewsResourceAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        /// <summary>
        /// Returns the wrapper's Article, or null when the API call produces no response body;
        /// exceptions from the call propagate to the caller.
        /// </summary>
        public async Task<ArticleResources> GetArticleResourceData(string resourceId)
        {
            var responseData = await NewsResourceAPI.GetArticleResourceData(resourceId);
            if (responseData != null)
                return responseData.Article;
            return null;
        }

        /// <summary>
        /// Unwraps ArticleMenuResources and returns null for a missing response, matching the
        /// mock's contract.
        /// </summary>
        public async Task<List<ArticleResources>> GetArticlesMenuList()
        {
            var responseData = await NewsResourceAPI.GetArticlesMenuList();
            if (responseData != null)
                return responseData.ArticleMenuResources;
            return null;
        }
    }
}
