/*
 * Fetches the current event year from the backend's global settings. The call is timed with the
 * base class's watchTimer, and its duration is logged under "GetGlobalConfiguration" whether it
 * succeeds or fails. Any exception is sent to telemetry and not rethrown.
 */
using System;
using System.Threading.Tasks;
using TALVENOR.Services;
using TALVENOR.Utils;
using Refit;

namespace TALVENOR.Features.Config
{
    /// <summary>
    /// Reads the global settings at start-up, before sign-in, over the basic client. Returns null
    /// instead of throwing, so the caller falls back to its defaults.
    /// </summary>
    public class GlobalSettingsService : BaseService, IGlobalSettingsService
    {
        private readonly IGloablSettingsAPI GlobalSettingsAPI;

        public GlobalSettingsService()
        {
            GlobalSettingsAPI = RestService.For<IGloablSettingsAPI>(HttpClientFactory.CreateBasic(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<AppConfig> GetGlobalConfiguration()
        {
            AppConfig config = null;
            try
            {
                watchTimer.Start();
                var result = await GlobalSettingsAPI.GetGlobalConfiguration();
                // A null body, or a body without AppSettings, also yields null, the same result as
                // a failed call.
                config = result?.AppSettings;
            }
            catch (ValidationApiException ex)
            {
                // All three handlers only track the exception; the narrower Refit types are listed
                // before the general Exception so they match first.
                PZTelemetryService.TrackException(ex);
            }
            catch (ApiException ex)
            {
                PZTelemetryService.TrackException(ex);
            }
            catch (Exception ex)
            {
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                // This sits in finally so that a failed call is still timed and logged.
                watchTimer.Stop();
                LogAPIPerformance("GetGlobalConfiguration");
            }
            return config;
        }
    }
}
