/*
 * Answers profile requests from stored JSON: GetMyProfile passes one fixed resource name to the
 * inherited ReadFile and awaits its ProfileResponse.
 */
using TALVENOR.Services;
using System;
using System.Threading.Tasks;

namespace TALVENOR.Features.Profile
{
    public class MockProfileService : MockService, IProfileService
    {
        private const string MockProfileFileName = "TALVENOR.Features.Profile.MockProfileResult.json";

        public async Task<ProfileResponse> GetMyProfile(string userName)
        {
            return await ReadFile<ProfileResponse>(MockProfileFileName);
        }
    }
}
