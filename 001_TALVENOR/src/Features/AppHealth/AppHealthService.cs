/*
 * Asks the TALVENOR backend, through a Refit client, whether this app version needs an update and
 * whether the service is under maintenance. Both methods take the Status out of the response
 * envelope. Both time the call with the inherited watchTimer and log it under the method's name.
 * Neither throws: each exception goes to telemetry and the caller gets null instead.
 */
using TALVENOR.Services;
using TALVENOR.Utils;
using Refit;
using System;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TALVENOR.Features.AppHealth
{
    public class AppHealthService : BaseService, IAppHealthService
    {
        private readonly IAppHealthAPI _appHealthAPI;
        public AppHealthService()
        {
            // The client is built once per instance from the base URL in App.CurrentSettings, so
            // those settings must exist before construction.
            _appHealthAPI = RestService.For<IAppHealthAPI>(HttpClientFactory.CreateBasic(App.CurrentSettings.BaseTALVENORServiceUrl));
        }
        public async Task<AppHealthStatus> CheckForUpdates(string deviceType, string appVersion)
        {
            // This stays null when the call throws or the body deserializes to nothing, so callers
            // must handle null.
            AppHealthStatus status = null;
            try
            {
                watchTimer.Start();
                var result = await _appHealthAPI.CheckForUpdates(deviceType, appVersion);
                if (result != null)
                {
                    status = result.Status;
                }
            }
            catch (ValidationApiException ex)
            {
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
                // This runs in finally, so failed calls are still timed and logged.
                watchTimer.Stop();
                LogAPIPerformance("CheckForUpdates");
            }
            return status;
        }

        public async Task<MaintenanceStatus> CheckMaintenanceStatus()
        {
            MaintenanceStatus status = null;
            try
            {
                watchTimer.Start();
                var result = await _appHealthAPI.CheckMaintenanceStatus();
                if (result != null)
                {
                    status = result.Status;
                }
            }
            catch (ValidationApiException ex)
            {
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
                watchTimer.Stop();
                LogAPIPerformance("CheckMaintenanceStatus");
            }
            return status;
        }
    }
}
