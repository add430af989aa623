/*
 * Fetches the forms list through a Refit client. The client is created once in the constructor
 * over an authenticated HttpClient for the base service URL.
 */
using TALVENOR.Features.Forms.Models;
using System.Net.Http;
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.Forms.Service
{
    public class FormsService : IFormsService
    {
        readonly IFormsPageAPI FormsPageAPI;

        public FormsService()
        {
            FormsPageAPI = RestService.For<IFormsPageAPI>(Utils.HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<FormsResponse> GetFormsList() => await FormsPageAPI.GetFormsList();

    }
}
