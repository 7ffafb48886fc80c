/*
 * Converts TrackedTime to and from JSON with System.Text.Json, keeping seven properties in Option
 * wrappers so keys absent from the JSON can be told apart from present ones. Read scans one
 * object's direct properties, reads numbers and strings in place, hands created and the nested
 * issue object to JsonSerializer, then rejects any key that was present with a null value before
 * calling the constructor. Write opens an object and calls WriteProperties, which checks that a
 * set issue or user name is not null and then writes only the set properties in a fixed order.
 * CreatedFormat is static and applies to every instance.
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
    /// A Json converter for type <see cref="TrackedTime" />
    /// </summary>
    public class TrackedTimeJsonConverter : JsonConverter<TrackedTime>
    {
        /// <summary>
        /// The format to use to serialize Created
        /// </summary>
        public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Returns a TrackedTime from the Json object
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override TrackedTime Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Starting depth: this object's own property names sit one level below it, and its
            // matching EndObject sits at it.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Only an opening brace or a property name is accepted as the starting token; anything
            // else throws JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.PropertyName)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<DateTime?> created = default;
            Option<long?> id = default;
            Option<Issue> issue = default;
            Option<long?> issueId = default;
            Option<long?> time = default;
            Option<long?> userId = default;
            Option<string> userName = default;

            while (utf8JsonReader.Read())
            {
                // Both break tests stop on an EndObject at the starting depth; they differ only in
                // which starting token they require.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.PropertyName && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // The depth test skips names inside nested values: within the issue object, or
                // within an object under an unrecognised key, names sit deeper than currentDepth +
                // 1 and are passed over as the loop walks through their tokens.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    var propertyName = utf8JsonReader.GetString();
                    // Advances from the name to its value token before the switch reads it.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "created":
                            // This deserializes a non-nullable DateTime, so a JSON null throws
                            // JsonException here rather than reaching the null check after the
                            // loop.
                            created = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "id":
                            id = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "issue":
                            // The nested Issue is read through the supplied options; Deserialize
                            // consumes the whole nested value and leaves the reader on its closing
                            // token, so the next Read of the loop moves to the following property.
                            issue = new Option<Issue>(JsonSerializer.Deserialize<Issue>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "issue_id":
                            issueId = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "time":
                            // A JSON null becomes a null long? here rather than an exception, and
                            // the check after the loop rejects it.
                            time = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "user_id":
                            userId = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "user_name":
                            // GetString yields null for a JSON null token and throws for a
                            // non-string token such as a number.
                            userName = new Option<string>(utf8JsonReader.GetString());
                            break;
                        default:
                            break;
                    }
                }
            }

            // Each check applies only when the Option reports IsSet, so a missing key passes and
            // the constructor receives that Option as it stands.
            if (created.IsSet && created.Value == null)
                throw new ArgumentNullException(nameof(created), "Property is not nullable for class TrackedTime.");

            if (id.IsSet && id.Value == null)
                throw new ArgumentNullException(nameof(id), "Property is not nullable for class TrackedTime.");

            if (issue.IsSet && issue.Value == null)
                throw new ArgumentNullException(nameof(issue), "Property is not nullable for class TrackedTime.");

            if (issueId.IsSet && issueId.Value == null)
                throw new ArgumentNullException(nameof(issueId), "Property is not nullable for class TrackedTime.");

            if (time.IsSet && time.Value == null)
                throw new ArgumentNullException(nameof(time), "Property is not nullable for class TrackedTime.");

            if (userId.IsSet && userId.Value == null)
                throw new ArgumentNullException(nameof(userId), "Property is not nullable for class TrackedTime.");

            if (userName.IsSet && userName.Value == null)
                throw new ArgumentNullException(nameof(userName), "Property is not nullable for class TrackedTime.");

            return new TrackedTime(created, id, issue, issueId, time, userId, userName);
        }

        /// <summary>
        /// Serializes a TrackedTime
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="trackedTime"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, TrackedTime trackedTime, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties adds no braces; a caller using it directly must have an object open
            // on the writer.
            WriteProperties(writer, trackedTime, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of TrackedTime
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="trackedTime"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, TrackedTime trackedTime, JsonSerializerOptions jsonSerializerOptions)
        {
            // Both checks run before any property is written, though Write has already emitted the
            // opening brace.
            if (trackedTime.IssueOption.IsSet && trackedTime.Issue == null)
                throw new ArgumentNullException(nameof(trackedTime.Issue), "Property is required for class TrackedTime.");

            if (trackedTime.UserNameOption.IsSet && trackedTime.UserName == null)
                throw new ArgumentNullException(nameof(trackedTime.UserName), "Property is required for class TrackedTime.");

            // The invariant culture formats this date.
            if (trackedTime.CreatedOption.IsSet)
                writer.WriteString("created", trackedTime.CreatedOption.Value!.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (trackedTime.IdOption.IsSet)
                writer.WriteNumber("id", trackedTime.IdOption.Value!.Value);

            if (trackedTime.IssueOption.IsSet)
            {
                // Issue is written as a nested value through the serializer options, so the
                // handling those options have for Issue decides its shape.
                writer.WritePropertyName("issue");
                JsonSerializer.Serialize(writer, trackedTime.Issue, jsonSerializerOptions);
            }
            if (trackedTime.IssueIdOption.IsSet)
                writer.WriteNumber("issue_id", trackedTime.IssueIdOption.Value!.Value);

            if (trackedTime.TimeOption.IsSet)
                writer.WriteNumber("time", trackedTime.TimeOption.Value!.Value);

            if (trackedTime.UserIdOption.IsSet)
                writer.WriteNumber("user_id", trackedTime.UserIdOption.Value!.Value);

            // UserName was checked for null above, so a set user name is written as a JSON string,
            // not as null.
            if (trackedTime.UserNameOption.IsSet)
                writer.WriteString("user_name", trackedTime.UserName);
        }
    }
}
