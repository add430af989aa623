using System.Threading.Tasks;
using Refit;

namespace TALVENOR.Features.Players
{
    /// <summary>
    /// Player search by name, with bearer auth.
    /// </summary>
    public interface IPlayerAPI
    {
        [Get("/api/gateway/players/search")]
        [Headers("Authorization: Bearer")]
        Task<PlayerSearchResponse> SearchPlayerByName([AliasAs("searchterm")] string searchTerm);
    }
}
