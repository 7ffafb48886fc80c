using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Mivaza.Net.Client
{
    /// <summary>
    /// Formatter for DateTime values: reads the server's ISO 8601 forms, with or without fraction and
    /// offset, or a plain date; the result is in UTC.
    /// </summary>
    public class DateTimeJsonConverter : JsonConverter<DateTime>
    {
        internal static readonly string[] Formats = {
            "yyyy'-'MM'-'dd'T'HH':'mm':'ss.FFFFFFFK",
            "yyyy'-'MM'-'dd"
        };

        /// <summary>
        /// Returns a DateTime from the Json object
        /// </summary>
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.String && DateTime.TryParseExact(reader.GetString(), Formats, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime result))
                return result;

            throw new JsonException("Could not read a date from the value.");
        }

        /// <summary>
        /// Writes the DateTime to the json writer
        /// </summary>
        public override void Write(Utf8JsonWriter writer, DateTime dateTimeValue, JsonSerializerOptions options) =>
            writer.WriteStringValue(dateTimeValue.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Formatter for nullable DateTime values, in the forms of <see cref="DateTimeJsonConverter"/>.
    /// </summary>
    public class DateTimeNullableJsonConverter : JsonConverter<DateTime?>
    {
        private readonly DateTimeJsonConverter _converter = new DateTimeJsonConverter();

        /// <summary>
        /// Returns a DateTime from the Json object, or null for a JSON null
        /// </summary>
        public override DateTime? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
            reader.TokenType == JsonTokenType.Null ? null : _converter.Read(ref reader, typeof(DateTime), options);

        /// <summary>
        /// Writes the DateTime to the json writer
        /// </summary>
        public override void Write(Utf8JsonWriter writer, DateTime? dateTimeValue, JsonSerializerOptions options)
        {
            if (dateTimeValue == null)
                writer.WriteNullValue();
            else
                _converter.Write(writer, dateTimeValue.Value, options);
        }
    }
}
