/*
 * Converts UserHeatmapData to and from JSON as an object with two optional 64-bit integers,
 * contributions and timestamp. Read collects them from the top level of the object into Options
 * and rejects explicit nulls. Write wraps WriteProperties, which writes each value as a JSON
 * number only when its Option is set. The timestamp passes through as a plain number with no date
 * conversion.
 */
#nullable enable

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Custom JsonConverter for the UserHeatmapData to handle Option references and properties.
    /// </summary>
    public class UserHeatmapDataJsonConverter : JsonConverter<UserHeatmapData>
    {
        /// <summary>
        /// Deserializes json to <see cref="UserHeatmapData"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override UserHeatmapData Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Starting depth; the loop uses it to find the matching end token and to accept only
            // keys directly inside this object.
            int currentDepth = utf8JsonReader.CurrentDepth;

            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<long?> contributions = default;
            Option<long?> timestamp = default;

            // Walks every token of the value; nested content under unknown keys is passed over
            // token by token.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;
                
                // In {"timestamp":10,"meta":{"timestamp":20}} only the outer key is one level
                // below the start, so Timestamp becomes 10.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? localVarPropertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (localVarPropertyName)
                    {
                        case "contributions":
                            // A JSON null becomes an Option holding null, which the check below
                            // rejects. A fractional or out-of-range number makes GetInt64 throw
                            // FormatException, and a non-number token throws
                            // InvalidOperationException. A repeated key keeps its last value.
                            contributions = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "timestamp":
                            timestamp = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        default:
                            break;
                    }
                }
            }

            // Runs only when the Option reports IsSet, so a key given as null ends as
            // ArgumentNullException rather than JsonException.
            if (contributions.IsSet)
                if (contributions.Value == null)
                    throw new ArgumentNullException(nameof(contributions), "Property is not nullable for class UserHeatmapData.");

            if (timestamp.IsSet)
                if (timestamp.Value == null)
                    throw new ArgumentNullException(nameof(timestamp), "Property is not nullable for class UserHeatmapData.");

            return new UserHeatmapData(contributions, timestamp);
        }

        /// <summary>
        /// Serializes a <see cref="UserHeatmapData"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="userHeatmapData"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, UserHeatmapData userHeatmapData, JsonSerializerOptions jsonSerializerOptions)
        {
            // The braces are written here so that WriteProperties can also add these two keys to
            // an object opened elsewhere.
            writer.WriteStartObject();

            WriteProperties(writer, userHeatmapData, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="UserHeatmapData"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="userHeatmapData"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, UserHeatmapData userHeatmapData, JsonSerializerOptions jsonSerializerOptions)
        {
            // No null guard precedes these writes. A set but null value throws
            // InvalidOperationException from Value!.Value, and if contributions was already
            // written the object is left incomplete.
            if (userHeatmapData.ContributionsOption.IsSet)
                writer.WriteNumber("contributions", userHeatmapData.ContributionsOption.Value!.Value);

            if (userHeatmapData.TimestampOption.IsSet)
                writer.WriteNumber("timestamp", userHeatmapData.TimestampOption.Value!.Value);
        }
    }
}
