using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TALVENOR.Converters
{
    /// <summary>
    /// Reads and writes dates in the RFC 1123 form ("R"), e.g. "Thu, 12 Dec 2024 10:00:00 GMT".
    /// </summary>
    public class DateTimeConverterForCustomStandardFormatR : JsonConverter<DateTime>
    {
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return DateTime.ParseExact(reader.GetString(), "R", CultureInfo.InvariantCulture);
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString("R", CultureInfo.InvariantCulture));
        }
    }
}
