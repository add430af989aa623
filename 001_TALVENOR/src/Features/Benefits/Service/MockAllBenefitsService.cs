/*
 * Returns the benefits list and benefit details from fixed mock JSON files, which stands in for
 * the network-backed benefits service.
 */
using TALVENOR.Features.Benefits.Models;
using TALVENOR.Services;
using System;
using System.Threading.Tasks;

namespace TALVENOR.Features.Benefits.Service
{
    public class MockAllBenefitsService : MockService, IAllBenefitsService
    {
        private const string MockAllBenefitsMockJsonDataFileName = "TALVENOR.Features.Benefits.AllBenefitsMockJsonData.json";
        private const string MockBenefitDetailsMockDataFileName = "TALVENOR.Features.Benefits.BenefitDetailsMockData.json";
        public async Task<AllBenefitsResponse> GetAllBenefitList()
        {
            return await this.ReadFile<AllBenefitsResponse>(MockAllBenefitsMockJsonDataFileName);
        }

        /// <summary>
        /// benefitId is ignored, so every id returns the one benefit stored in the details mock
        /// file.
        /// </summary>
        public async Task<BenefitDetailsResponse> GetBenefitDetails(string benefitId)
        {
            return await this.ReadFile<BenefitDetailsResponse>(MockBenefitDetailsMockDataFileName);
        }
    }
}
