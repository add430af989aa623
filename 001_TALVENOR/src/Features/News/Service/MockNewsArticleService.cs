/*
 * Serves the news list by deserializing a named JSON file through the inherited ReadFile helper
 * instead of calling the server.
 */
using System.Threading.Tasks;
using TALVENOR.Features.News.Models;
using TALVENOR.Services;

namespace TALVENOR.Features.News.Service
{
    public class MockNewsArticleService : MockService, INewsArticleService
    {
        private const string MockNewsArticleFileName = "TALVENOR.Features.News.Mocks.NewsMock.json";

        public async Task<NewsArticles> GetNewsArticlesList()
        {
            var result = await ReadFile<NewsArticles>(MockNewsArticleFileName);

            return result;
        }
    }
}
