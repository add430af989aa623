/*
 * Stands in for AppHealthService by reading canned JSON through the inherited ReadFile. It unwraps
 * the same envelope types, so callers get the same result shapes.
 */
using TALVENOR.Services;
using System;
using System.Threading.Tasks;

namespace TALVENOR.Features.AppHealth
{
    public class MockAppHealthService : MockService, IAppHealthService
    {
        const string MockAppHealthFileName = "TALVENOR.Features.AppHealth.MockAppHealthData.json";
        const string MockMaintainStatusFileName = "TALVENOR.Features.AppHealth.MockMaintenanceStatusData.json";
        /// <summary>
        /// deviceType and appVersion are ignored, so every call returns the same file's data.
        /// </summary>
        public async Task<AppHealthStatus> CheckForUpdates(string deviceType, string appVersion)
        {
            var status = await ReadFile<AppVersionResponse>(MockAppHealthFileName);
            // A null read returns null, the same as a failed live call.
            if (status != null) return status.Status;
            return null;
        }

        public async Task<MaintenanceStatus> CheckMaintenanceStatus()
        {
            var status = await ReadFile<AppMaintenanceResponse>(MockMaintainStatusFileName);
            if (status != null) return status.Status;
            return null;
        }
    }
}
