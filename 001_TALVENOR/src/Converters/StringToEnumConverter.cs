using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Reads an enum from its member name (any casing) or its number; writes the member name.
    /// </summary>
    public class StringToEnumConverter<TEnum> : JsonConverter<TEnum> where TEnum : struct, Enum
    {
        public override TEnum Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.Number)
                return (TEnum)Enum.ToObject(typeof(TEnum), reader.GetInt32());

            if (reader.TokenType == JsonTokenType.String && Enum.TryParse(reader.GetString(), true, out TEnum value))
                return value;

            throw new JsonException();
        }

        public override void Write(Utf8JsonWriter writer, TEnum value, JsonSerializerOptions options) => writer.WriteStringValue(value.ToString());
    }
}
