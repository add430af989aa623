/*
 * Calls the remote partner search through a Refit client built on the HttpClient from
 * HttpClientFactory.CreateAuth for the configured base URL. Each call is timed with watchTimer,
 * and its duration is logged under the service and method name.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using TALVENOR.Services;
using TALVENOR.Utils;
using Refit;

namespace TALVENOR.Features.Partner
{
    public class FindPartnerService : BaseService, IFindPartnerService
    {
        private readonly IFindPartnerAPI FindPartnerAPI;

        public FindPartnerService()
        {
            FindPartnerAPI = RestService.For<IFindPartnerAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<FindPartnerResponse> FindPartnerAsync()
        {
            try
            {
                watchTimer.Start();
                return await FindPartnerAPI.FindPartnerAsync();
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance(nameof(FindPartnerService) + " - " + nameof(FindPartnerAsync));
            }
        }
    }
}
