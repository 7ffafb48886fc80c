/*
 * Converts TopicResponse to and from JSON with System.Text.Json, tracking for each of the five
 * properties whether it appeared at all. Read walks the tokens of one object, stores the value of
 * each recognised key in an Option local, rejects keys that were present with a null value, and
 * passes all five Options to the constructor. Write opens an object and hands off to
 * WriteProperties, which emits only the properties whose Option is set, so a property absent on
 * read stays absent on write. The two static date formats are shared by every instance of this
 * converter and apply to all later writes.
 */
using System;
using System.Buffers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="TopicResponse" />
    /// </summary>
    public class TopicResponseJsonConverter : JsonConverter<TopicResponse>
    {
        /// <summary>
        /// The format to use to serialize Created
        /// </summary>
        public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// The format to use to serialize Updated
        /// </summary>
        public static string UpdatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Returns a TopicResponse from the Json object
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override TopicResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the token the reader sits on when called; this object's own property names
            // are one level deeper, and its closing brace returns to this depth.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The converter must start on an opening brace or a property name; any other token,
            // such as a JSON null or an array, throws JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.PropertyName)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<DateTime?> created = default;
            Option<long?> id = default;
            Option<long?> repoCount = default;
            Option<string> topicName = default;
            Option<DateTime?> updated = default;

            while (utf8JsonReader.Read())
            {
                // The two break tests differ only in the starting token type, so together they
                // stop at any EndObject found at the starting depth.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.PropertyName && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // The depth test ignores names inside nested values. For {"id":5,"x":{"id":7}}
                // read from depth 0, the outer id at depth 1 is taken, x falls to the default
                // case, its inner id at depth 2 fails the test and is passed over, and the loop
                // ends at the closing brace at depth 0.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    var propertyName = utf8JsonReader.GetString();
                    // Moves from the name onto the value token. Each case below reads the value in
                    // place and leaves the reader on the value's last token, so the next Read of
                    // the loop continues after it.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "created":
                            // A JSON null gives a null DateTime? here, which the check after the
                            // loop turns into an exception.
                            created = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime?>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "id":
                            // GetInt64 throws if the token is not a number or does not fit in a
                            // long.
                            id = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "repo_count":
                            repoCount = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "topic_name":
                            // GetString returns null for a JSON null token and throws
                            // InvalidOperationException for a number or other non-string token.
                            topicName = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "updated":
                            updated = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime?>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }

            // Each check throws only when the Option reports IsSet and holds null, so a key
            // missing from the JSON does not fail here.
            if (created.IsSet && created.Value == null)
                throw new ArgumentNullException(nameof(created), "Property is not nullable for class TopicResponse.");

            if (id.IsSet && id.Value == null)
                throw new ArgumentNullException(nameof(id), "Property is not nullable for class TopicResponse.");

            if (repoCount.IsSet && repoCount.Value == null)
                throw new ArgumentNullException(nameof(repoCount), "Property is not nullable for class TopicResponse.");

            if (topicName.IsSet && topicName.Value == null)
                throw new ArgumentNullException(nameof(topicName), "Property is not nullable for class TopicResponse.");

            if (updated.IsSet && updated.Value == null)
                throw new ArgumentNullException(nameof(updated), "Property is not nullable for class TopicResponse.");

            return new TopicResponse(created, id, repoCount, topicName, updated);
        }

        /// <summary>
        /// Serializes a TopicResponse
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="topicResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, TopicResponse topicResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties writes no braces, so any caller using it directly must already have
            // an object open on the writer.
            WriteProperties(writer, topicResponse, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of TopicResponse
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="topicResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, TopicResponse topicResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // This check runs before any property is written, though Write has already emitted the
            // opening brace.
            if (topicResponse.TopicNameOption.IsSet && topicResponse.TopicName == null)
                throw new ArgumentNullException(nameof(topicResponse.TopicName), "Property is required for class TopicResponse.");

            // The invariant culture is passed, so the digits follow the Gregorian calendar.
            // With the default format, K writes "Z" for UTC values, an offset such as "+02:00" for
            // local values, and nothing for Unspecified values.
            if (topicResponse.CreatedOption.IsSet)
                writer.WriteString("created", topicResponse.CreatedOption.Value!.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

            // Properties whose Option is unset are left out rather than written as null; if a set
            // Option holds no value, reading .Value on the nullable throws
            // InvalidOperationException.
            if (topicResponse.IdOption.IsSet)
                writer.WriteNumber("id", topicResponse.IdOption.Value!.Value);

            if (topicResponse.RepoCountOption.IsSet)
                writer.WriteNumber("repo_count", topicResponse.RepoCountOption.Value!.Value);

            if (topicResponse.TopicNameOption.IsSet)
                writer.WriteString("topic_name", topicResponse.TopicName);

            // Uses UpdatedFormat, so changing CreatedFormat alone leaves this field's output as it
            // was.
            if (topicResponse.UpdatedOption.IsSet)
                writer.WriteString("updated", topicResponse.UpdatedOption.Value!.Value.ToString(UpdatedFormat, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
