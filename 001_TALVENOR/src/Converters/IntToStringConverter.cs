using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Keeps a JSON number as its text; a string is taken as it is. Writes a numeric string back
    /// as a number.
    /// </summary>
    public class IntToStringConverter : JsonConverter<string>
    {
        public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.Number:
                    return reader.GetInt64().ToString(CultureInfo.InvariantCulture);
                case JsonTokenType.String:
                    return reader.GetString();
                default:
                    return null;
            }
        }

        public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
        {
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                writer.WriteNumberValue(number);
            else
                writer.WriteStringValue(value);
        }
    }
}
