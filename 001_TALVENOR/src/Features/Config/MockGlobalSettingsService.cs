/*
 * Reads global settings from the JSON resource named by MockGlobalSettingsFileName through the
 * inherited ReadFile. It returns that response's AppSettings, or null when ReadFile yields null.
 */
using System;
using System.Threading.Tasks;
using TALVENOR.Services;

namespace TALVENOR.Features.Config
{
    public class MockGlobalSettingsService : MockService,
        IGlobalSettingsService
    {
        const string MockGlobalSettingsFileName =
            "TALVENOR.Features.Config.MockGlobalSettingsData.json";

        public async Task<AppConfig> GetGlobalConfiguration()
        {
            var settingsResponse = await ReadFile<GlobalSettingsResponse>(MockGlobalSettingsFileName);

            if (settingsResponse != null)
                return settingsResponse.AppSettings;

            return null;
        }
    }

}
