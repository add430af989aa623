/*
 * Maps nullable longs to and from JSON. Read accepts numeric tokens and numeric strings; Write
 * always produces a plain number or null.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Reads a JSON number or a numeric string; null, an empty or a non-numeric string gives null.
    /// </summary>
    public class NullableLongConverter : JsonConverter<long?>
    {
        /// <summary>
        /// Makes the serializer pass a JSON null to Read, where the default case returns null, and
        /// a null value to Write.
        /// </summary>
        public override bool HandleNull => true;

        public override long? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.Number:
                    // GetInt64 throws when the number has a fraction or does not fit a long.
                    return reader.GetInt64();
                case JsonTokenType.String:
                    // Parsing uses NumberStyles.Integer with the invariant culture, so " 42 " and
                    // "-7" parse, while "1,000" and "4.5" give null.
                    return long.TryParse(reader.GetString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : (long?)null;
                default:
                    return null;
            }
        }

        public override void Write(Utf8JsonWriter writer, long? value, JsonSerializerOptions options)
        {
            if (value.HasValue)
                writer.WriteNumberValue(value.Value);
            else
                writer.WriteNullValue();
        }
    }
}
