/*
 * Home feed over a number of weeks, and one article's details.
 */
using System.Threading.Tasks;

namespace TALVENOR.Features.Home
{
    public interface IHomeService
    {
        Task<HomeResponse> HomeFeedAsync(int numberOfWeeks);
        Task<ArticleDetails> GetArticleDetailsAsync(string articleId);
    }
}
