/*
 * Refit GETs for benefits, sent without a bearer header: the full benefit list, and one benefit's
 * details with benefitId as a query parameter.
 */
using TALVENOR.Features.Benefits.Models;
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.Benefits.Service
{
    public interface IAllBenefitsAPI
    {
        [Get("/api/gateway/benefits/getallbenefits")]
        Task<AllBenefitsResponse> GetAllBenefitList();

        [Get("/api/gateway/benefits/getbenefit")]
        Task<BenefitDetailsResponse> GetBenefitDetails([AliasAs("benefitId")] string benefitId);
    }
}
