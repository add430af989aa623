/*
 * Reads a JSON boolean that may arrive as a literal true/false token or as the exact strings
 * "true" or "false", and always writes it back as a literal boolean.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Converters
{
    public class StringToBooleanConverter : JsonConverter<bool>
    {
        public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.True:
                    return true;
                case JsonTokenType.False:
                    return false;
                case JsonTokenType.String:
                    // Matching is case-sensitive, so "True", "1" or an empty string throws
                    // JsonException, as does any token that is neither boolean nor string.
                    return reader.GetString() switch
                    {
                        "true" => true,
                        "false" => false,
                        _ => throw new JsonException(),
                    };
                default:
                    throw new JsonException();
            }
        }

        public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options) => writer.WriteBooleanValue(value);
    }
}
