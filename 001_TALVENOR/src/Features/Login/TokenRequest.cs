/*
 * Password-grant token request; only grant_type is aliased, so UserName and Password keep their
 * property names.
 */
using Refit;
using Xamarin.Essentials;

namespace TALVENOR.Features.Login
{
    public class TokenRequest
    {
        [AliasAs("grant_type")]
        public string GrantType { get; set; } = "password";
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
