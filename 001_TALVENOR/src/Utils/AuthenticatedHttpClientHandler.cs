/*
 * Wraps HTTP sends so that every request carrying an Authorization header gets a token freshly
 * acquired from the IAuthenticationService in ServiceLocator, which must be built before the first
 * such request.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using TALVENOR.Features.Login;

namespace TALVENOR.Utils
{
    public class AuthenticatedHttpClientHandler : HttpClientHandler
    {
        public AuthenticatedHttpClientHandler()
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var auth = request.Headers.Authorization;
            // Requests without the header are sent unchanged; for the others the scheme is kept
            // and only the parameter is replaced.
            if (auth != null)
            {
                var token = await ServiceLocator.Instance.Resolve<IAuthenticationService>().AcquireTokenAsync();

                request.Headers.Authorization = new AuthenticationHeaderValue(auth.Scheme, token);
            }

            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
