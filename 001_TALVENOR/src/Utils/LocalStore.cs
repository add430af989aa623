/*
 * Gives derived stores matching JSON helpers that use camelCase property names. Null serializes to
 * an empty string, and a null or empty string deserializes to null, so a stored null round-trips.
 */
using System.Text.Json;

namespace TALVENOR.Utils
{
    public class LocalStore
    {
        protected string SerializeObject(object obj)
        {
            var jsonSettings = GetSerializerSettings();

            var value = string.Empty;

            if (obj != null)
            {
                value = JsonSerializer.Serialize(obj, jsonSettings);
            }

            return value;
        }

        protected T DeserializeObject<T>(string value) where T : class
        {
            var jsonSettings = GetSerializerSettings();

            T result = null;

            if (!string.IsNullOrEmpty(value))
            {
                // Property names are matched case-sensitively by default, so JSON written with
                // PascalCase keys would not bind to properties here.
                result = JsonSerializer.Deserialize<T>(value, jsonSettings);
            }

            return result;
        }

        private static JsonSerializerOptions GetSerializerSettings()
        {
            var jsonSettings = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };

            return jsonSettings;
        }
    }
}
