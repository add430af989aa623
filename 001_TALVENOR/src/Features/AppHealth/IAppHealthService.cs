/*
 * Update and maintenance checks that return AppHealthStatus and MaintenanceStatus rather than raw
 * API responses.
 */
using System.Threading.Tasks;

namespace TALVENOR.Features.AppHealth
{
    public interface IAppHealthService
    {
        Task<AppHealthStatus> CheckForUpdates(string deviceType, string appVersion);
        Task<MaintenanceStatus> CheckMaintenanceStatus();
    }
}
