using System;
using System.Net.Http;

namespace TALVENOR.Utils
{
    public static class HttpClientFactory
    {
        /// <summary>
        /// When the environment variable TALVENOR_SERVICE_URL is set, every client is created with
        /// that base address instead of the configured one, e.g. a local server stand-in.
        /// </summary>
        private const string ServiceUrlVariable = "TALVENOR_SERVICE_URL";

        private static string ServiceUrl(string baseUri)
        {
            var serviceUrl = Environment.GetEnvironmentVariable(ServiceUrlVariable);
            return string.IsNullOrEmpty(serviceUrl) ? baseUri : serviceUrl;
        }

        /// <summary>
        /// HttpClient with no Auth
        /// </summary>
        public static HttpClient CreateBasic(string baseUri)
        {
            // Each call creates a new client and handler. baseUri must be absolute or the Uri
            // constructor throws. The timeout is two minutes.
            return new HttpClient
            {
                BaseAddress = new Uri(ServiceUrl(baseUri)),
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
                BaseAddress = new Uri(ServiceUrl(baseUri)),
                Timeout = new TimeSpan(0, 2, 0)
            };
        }
    }
}
