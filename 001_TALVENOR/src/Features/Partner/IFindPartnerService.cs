/*
 * Abstraction for the find-partner lookup, which takes no arguments.
 */
using System.Threading.Tasks;

namespace TALVENOR.Features.Partner
{
    public interface IFindPartnerService
    {
        Task<FindPartnerResponse> FindPartnerAsync();
    }
}
