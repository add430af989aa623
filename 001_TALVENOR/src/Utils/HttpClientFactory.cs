using System;
using System.Net.Http;

namespace TALVENOR.Utils
{
    public static class HttpClientFactory
    {
        /// <summary>
        /// HttpClient with no Auth
        /// </summary>
        public static HttpClient CreateBasic(string baseUri)
        {
            // Each call creates a new client and handler. baseUri must be absolute or the Uri
            // constructor throws. The timeout is two minutes.
            return new HttpClient
            {
                BaseAddress = new Uri(baseUri),
                Timeout = new TimeSpan(0, 2, 0)
            };
        }

        /// <summary>
        /// HttpClient with Auth
        /// </summary>
        public static HttpClient CreateAuth(string baseUri)
        {
            // Requests pass through AuthenticatedHttpClientHandler, which fills in tokens only
            // where an Authorization header is already set.
            return new HttpClient(new AuthenticatedHttpClientHandler())
            {
                BaseAddress = new Uri(baseUri),
                Timeout = new TimeSpan(0, 2, 0)
            };
        }
    }
}
