/*
 * Refit GETs without the bearer header: a version check that sends deviceType and version as query
 * parameters, and a maintenance-status check that sends none.
 */
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.AppHealth
{
    public interface IAppHealthAPI
    {
        [Get("/api/gateway/globalsettings/app/version")]
        Task<AppVersionResponse> CheckForUpdates([AliasAs("deviceType")] string deviceType, [AliasAs("version")] string appVersion);

        [Get("/api/gateway/adminportal/maintenance/status")]
        Task<AppMaintenanceResponse> CheckMaintenanceStatus();
    }
}
