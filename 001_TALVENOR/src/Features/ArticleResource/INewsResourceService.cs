/*
 * Resource lookups that return ArticleResources models: one by resource ID, and a list for the
 * menu.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TALVENOR.Features.ArticleResource
{
    public interface INewsResourceService
    {
        Task<ArticleResources> GetArticleResourceData(string resourceId);
        Task<List<ArticleResources>> GetArticlesMenuList();
    }
}
