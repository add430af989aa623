using System.Threading.Tasks;
using Refit;

namespace TALVENOR.Features.Home
{
    /// <summary>
    /// Home feed and article details, both with bearer auth.
    /// </summary>
    public interface IHomeAPI
    {
        [Get("/api/gateway/home")]
        [Headers("Authorization: Bearer")]
        Task<HomeResponse> EntriesForHome([AliasAs("numberofweeks")] int numberOfWeeks);

        [Get("/api/gateway/news/getarticle")]
        [Headers("Authorization: Bearer")]
        Task<ArticleDetailsResponse> GetArticleDetails([AliasAs("articleid")] string articleId);
    }
}
