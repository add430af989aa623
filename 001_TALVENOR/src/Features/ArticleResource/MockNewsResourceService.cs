using TALVENOR.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TALVENOR.Features.ArticleResource
{
    public class MockNewsResourceService : MockService, INewsResourceService
    {
        private const string MockResourceArticleFileName = "TALVENOR.Features.ArticleResource.Mocks.ResourceArticleData.json";
        private const string MockResourceArticleMenuFileName = "TALVENOR.Features.ArticleResource.Mocks.ResourceMenuData.json";

        /// <summary>
        /// resourceId is never used, so every id returns the single article held in the detail mock
        /// file; a null read gives null.
        /// </summary>
        public async Task<ArticleResources> GetArticleResourceData(string resourceId)
        {
            var responseData = await this.ReadFile<ResourceDetailResponse>(MockResourceArticleFileName);
            if (responseData != null)
                return responseData.Article;
            return null;
        }

        /// <summary>
        /// Returns the menu list from the wrapper, or null when ReadFile yields nothing.
        /// </summary>
        public async Task<List<ArticleResources>> GetArticlesMenuList()
        {
            var responseData = await this.ReadFile<ResourceMenuResponse>(MockResourceArticleMenuFileName);
            if (responseData != null)
                return responseData.ArticleMenuResources;
            return null;
        }
    }
}
