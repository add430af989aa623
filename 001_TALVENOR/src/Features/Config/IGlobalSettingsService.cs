using System.Threading.Tasks;

namespace TALVENOR.Features.Config
{
    public interface IGlobalSettingsService
    {
        /// <summary>
        /// Null when the settings can't be read; the caller then falls back to defaults.
        /// </summary>
        Task<AppConfig> GetGlobalConfiguration();
    }
}
