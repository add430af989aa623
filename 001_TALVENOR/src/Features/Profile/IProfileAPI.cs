using System.Threading.Tasks;
using Refit;

namespace TALVENOR.Features.Profile
{
    /// <summary>
    /// The signed-in member's profile, with bearer auth.
    /// </summary>
    public interface IProfileAPI
    {
        [Get("/api/gateway/myprofile")]
        [Headers("Authorization: Bearer")]
        Task<ProfileResponse> GetMyProfile([AliasAs("username")] string userName);
    }
}
