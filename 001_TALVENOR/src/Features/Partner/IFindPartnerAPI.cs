using System.Threading.Tasks;
using Refit;

namespace TALVENOR.Features.Partner
{
    /// <summary>
    /// Players looking for a doubles partner, by tournament week, with bearer auth.
    /// </summary>
    public interface IFindPartnerAPI
    {
        [Get("/api/gateway/entries/findpartner")]
        [Headers("Authorization: Bearer")]
        Task<FindPartnerResponse> FindPartnerAsync();
    }
}
