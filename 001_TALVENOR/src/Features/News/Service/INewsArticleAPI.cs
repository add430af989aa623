using System.Threading.Tasks;
using TALVENOR.Features.News.Models;
using Refit;

namespace TALVENOR.Features.News.Service
{
    /// <summary>
    /// News article list, with bearer auth.
    /// </summary>
    public interface INewsArticleAPI
    {
        [Get("/api/gateway/news/articlelist")]
        [Headers("Authorization: Bearer")]
        Task<NewsArticles> GetNewsArticlesList();
    }
}
