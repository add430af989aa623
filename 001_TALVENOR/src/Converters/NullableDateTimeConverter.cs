/*
 * Converts nullable dates to and from JSON text. Both directions use the invariant culture, so the
 * device's regional settings do not change parsing or output.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Reads a date string, or null; an empty or unreadable string gives null. Writes ISO 8601.
    /// </summary>
    public class NullableDateTimeConverter : JsonConverter<DateTime?>
    {
        /// <summary>
        /// With HandleNull set, a JSON null reaches Read, which returns null because the token is
        /// not a string, and a null value reaches Write.
        /// </summary>
        public override bool HandleNull => true;

        public override DateTime? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Numbers, booleans and other non-string tokens give null without being read.
            if (reader.TokenType != JsonTokenType.String)
                return null;

            if (DateTime.TryParse(reader.GetString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out var value))
                return value;

            return null;
        }

        public override void Write(Utf8JsonWriter writer, DateTime? value, JsonSerializerOptions options)
        {
            // The "s" pattern writes yyyy-MM-ddTHH:mm:ss, with no fractions of a second and no
            // offset.
            if (value.HasValue)
                writer.WriteStringValue(value.Value.ToString("s", CultureInfo.InvariantCulture));
            else
                writer.WriteNullValue();
        }
    }
}
