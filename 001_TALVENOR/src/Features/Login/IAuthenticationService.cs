using System.Net;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace TALVENOR.Features.Login
{
    /// <summary>
    /// Sign-in state of the member and the bearer token that authenticated API calls carry.
    /// </summary>
    public interface IAuthenticationService
    {
        bool IsAuthenticated { get; }
        string UserName { get; }
        Task<string> AcquireTokenAsync();
        Task<HttpStatusCode> LoginAsync(Credential userCredential);
        Task LogoutAsync();
        bool NeedBiometricAuth();
        Task<bool> BiometricLoginSilentyAsync();
        string GetLocalAuthLabelText(AuthenticationType biometricType);
    }
}
