/*
 * Bearer-authorized Refit GETs for resources: one fetches a single resource by ID, sent as the
 * resourceid query parameter, and the other fetches the resource menu list.
 */
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.ArticleResource
{
    public interface INewsResourceAPI
    {
        [Get("/api/gateway/resources/getresource")]
        [Headers("Authorization: Bearer")]
        Task<ResourceDetailResponse> GetArticleResourceData([AliasAs("resourceid")]string resourceId);

        [Get("/api/gateway/resources/resourcelist")]
        [Headers("Authorization: Bearer")]
        Task<ResourceMenuResponse> GetArticlesMenuList();
    }
}
