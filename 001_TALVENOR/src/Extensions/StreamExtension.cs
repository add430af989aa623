/*
 * Reads a stream from its current position to its end into memory and returns those bytes as a
 * Base64 string.
 */
using System;
using System.IO;

namespace TALVENOR.Extensions
{
    public static class StreamExtension
    {
        public static string ConvertToBase64(this Stream stream)
        {
            byte[] bytes;
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                bytes = memoryStream.ToArray();
            }

            return Convert.ToBase64String(bytes);
        }
    }
}
