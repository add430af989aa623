/*
 * Fetches the benefit list and a single benefit's details over HTTP by forwarding each call to a
 * Refit client, which is built once per instance from an authenticated HttpClient.
 */
using TALVENOR.Features.Benefits.Models;
using TALVENOR.Utils;

using Refit;

using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace TALVENOR.Features.Benefits.Service
{
    public class AllBenefitsService : IAllBenefitsService
    {
        private readonly IAllBenefitsAPI AllBenefitsAPI;

        public AllBenefitsService()
        {
            // App.CurrentSettings is read here, so the base URL must already be set when this
            // service is constructed.
            AllBenefitsAPI = RestService.For<IAllBenefitsAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<AllBenefitsResponse> GetAllBenefitList()
        {
            return await AllBenefitsAPI.GetAllBenefitList();
        }

        public async Task<BenefitDetailsResponse> GetBenefitDetails(string benefitId)
        {
            return await AllBenefitsAPI.GetBenefitDetails(benefitId);
        }
    }
}
