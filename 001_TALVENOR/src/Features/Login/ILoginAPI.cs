using System.Threading.Tasks;
using Refit;

namespace TALVENOR.Features.Login
{
    /// <summary>
    /// OAuth token endpoint. Both grants post form fields to the same route without an
    /// Authorization header; grant_type tells them apart.
    /// </summary>
    public interface ILoginAPI
    {
        [Post("/api/gateway/login/token")]
        Task<LoginResult> LoginAsync([Body(BodySerializationMethod.UrlEncoded)] TokenRequest tokenRequest);

        [Post("/api/gateway/login/token")]
        Task<LoginResult> RefreshTokenAsync([Body(BodySerializationMethod.UrlEncoded)] RefreshTokenRequest refreshTokenRequest);
    }
}
