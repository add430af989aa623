/*
 * Loads the profile of the member with the given user name.
 */
using System.Threading.Tasks;

namespace TALVENOR.Features.Profile
{
    public interface IProfileService
    {
        Task<ProfileResponse> GetMyProfile(string userName);
    }
}
