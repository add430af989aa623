/*
 * Calls the profile endpoint through a Refit client built on an authenticated HttpClient for the
 * configured base URL. Each call is timed with the inherited watchTimer and its performance is
 * logged.
 */
using System.Threading.Tasks;
using Refit;

using TALVENOR.Services;
using TALVENOR.Utils;

namespace TALVENOR.Features.Profile
{
    public class ProfileService : BaseService, IProfileService
    {
        private readonly IProfileAPI ProfileAPI;

        public ProfileService()
        {
            ProfileAPI = RestService.For<IProfileAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<ProfileResponse> GetMyProfile(string userName)
        {
            try
            {
                // The timer is stopped and logged in finally, so failed requests are measured too.
                // Their exceptions still reach the caller.
                watchTimer.Start();
                return await ProfileAPI.GetMyProfile(userName);
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("ProfileService - GetMyProfile");
            }
        }
    }
}
