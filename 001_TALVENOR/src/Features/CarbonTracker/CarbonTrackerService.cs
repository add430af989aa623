/*
 * Fetches a player's JWT through a Refit client built on the authenticated HTTP client for the
 * base service URL, and times each call so its duration is logged.
 */
using Refit;
using System.Threading.Tasks;

using TALVENOR.Utils;
using TALVENOR.Services;
using TALVENOR.Features.Config;

namespace TALVENOR.Features.CarbonTracker
{
    /// <summary>
    /// A service for carbon tracker specific calls
    /// </summary>
    public class CarbonTrackerService : BaseService, ICarbonTrackerService
    {
        readonly ICarbonTrackerAPI CarbonTrackerAPI;

        public CarbonTrackerService()
        {
            CarbonTrackerAPI = RestService.For<ICarbonTrackerAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<string> GetJWTToken(string playerId)
        {
            try
            {
                // The finally block stops the timer and logs performance whether the call returns
                // or throws; a response without Data raises an exception when its token is read.
                watchTimer.Start();

                var response = await CarbonTrackerAPI.GetJWTToken(playerId);
                return response.TokenData.JWTToken; ;
            }
            finally
            {
                watchTimer.Stop();
                LogAPIPerformance("CarbonTrackerService - GetJWTToken");
            }
        }
        
    }
}
