/*
 * Supplies the home feed and article details through IHomeService, either from the remote service
 * via a Refit-generated client or, in the mock variant, from fixed JSON files read with the
 * inherited ReadFile helper.
 */
using TALVENOR.Services;
using TALVENOR.Utils;
using Refit;
using System.Net.Http;
using System.Threading.Tasks;


namespace TALVENOR.Features.Home
{
    public class HomeService : IHomeService
    {
        private readonly IHomeAPI HomeAPI;

        /// <summary>
        /// The client is built once per instance from the current app settings' base URL, so those
        /// settings must be loaded before construction.
        /// </summary>
        public HomeService()
        {
            HttpClient httpClient = HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl);

            HomeAPI = RestService.For<IHomeAPI>(httpClient);
        }

        public async Task<HomeResponse> HomeFeedAsync(int numberOfWeeks)
        {
            HomeResponse homeFeed = await HomeAPI.EntriesForHome(numberOfWeeks);
            return homeFeed;
        }

        public async Task<ArticleDetails> GetArticleDetailsAsync(string articleId)
        {
            ArticleDetailsResponse response = await HomeAPI.GetArticleDetails(articleId);
            // A null response yields null instead of throwing.
            return response?.Details;
        }
    }

    public class MockHomeService : MockService, IHomeService
    {
        private const string MockHomeFileName = "TALVENOR.Features.Home.MockHomeData.json";
        private const string MockArticleFileName = "TALVENOR.Features.Home.MockArticleData.json";

        /// <summary>
        /// The articleId is ignored, so every call returns the same mock article.
        /// </summary>
        public async Task<ArticleDetails> GetArticleDetailsAsync(string articleId)
        {
            ArticleDetailsResponse re = await ReadFile<ArticleDetailsResponse>(MockArticleFileName);
            return re.Details;
        }

        /// <summary>
        /// The numberOfWeeks value is ignored.
        /// </summary>
        public async Task<HomeResponse> HomeFeedAsync(int numberOfWeeks)
        {
            return await ReadFile<HomeResponse>(MockHomeFileName);
        }
    }
}
