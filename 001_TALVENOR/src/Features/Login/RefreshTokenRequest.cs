/*
 * Refresh-token request; Refit sends it under the aliased grant_type and refresh_token field
 * names.
 */
using Refit;
using Xamarin.Essentials;

namespace TALVENOR.Features.Login
{
    public class RefreshTokenRequest
    {
        [AliasAs("grant_type")]
        public string GrantType { get; set; } = "refresh_token";

        [AliasAs("refresh_token")]
        public string RefreshToken { get; set; }
    }
}
