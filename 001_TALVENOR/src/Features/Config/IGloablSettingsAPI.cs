using System.Threading.Tasks;
using Refit;

namespace TALVENOR.Features.Config
{
    /// <summary>
    /// Global settings are read at start-up, before sign-in, so the call has no Authorization
    /// header.
    /// </summary>
    public interface IGloablSettingsAPI
    {
        [Get("/api/gateway/globalsettings")]
        Task<GlobalSettingsResponse> GetGlobalConfiguration();
    }
}
