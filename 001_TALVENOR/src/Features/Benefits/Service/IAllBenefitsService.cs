/*
 * The same two benefit calls and response types as IAllBenefitsAPI, without HTTP attributes.
 */
using TALVENOR.Features.Benefits.Models;
using System.Threading.Tasks;

namespace TALVENOR.Features.Benefits.Service
{
    public interface IAllBenefitsService
    {
        Task<AllBenefitsResponse> GetAllBenefitList();
        Task<BenefitDetailsResponse> GetBenefitDetails(string benefitId);
    }
}
