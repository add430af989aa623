/*
 * Abstraction that loads the news article list with no arguments.
 */
using System.Threading.Tasks;
using TALVENOR.Features.News.Models;

namespace TALVENOR.Features.News.Service
{
    public interface INewsArticleService
    {
        Task<NewsArticles> GetNewsArticlesList();
    }
}
