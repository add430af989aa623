/*
 * URL helpers that add an http scheme when missing and append a segment to a UriBuilder path.
 */
using System;
using System.IO;

namespace TALVENOR.Extensions
{
    public static class UriExtension
    {
        public static string WrapUrl(string url)
        {
            // Case-insensitive prefix test, so https URLs also pass unchanged.
            if (!url.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
            {
                return $"http://{url}";
            }

            return url;
        }

        public static void AppendToPath(this UriBuilder builder, string pathToAdd)
        {
            var path = Path.Combine(builder.Path, pathToAdd);
            builder.Path = path;
        }
    }
}
