/*
 * Reads and writes CreatePullReviewComment JSON by hand. Read collects the top-level body,
 * new_position, old_position and path properties into Options, rejects any present as null, and
 * builds the object from them. Write wraps WriteProperties in braces; WriteProperties checks only
 * the two string properties for set-but-null before emitting the set members in a fixed order.
 */
using System;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type CreatePullReviewComment
    /// </summary>
    public class CreatePullReviewCommentJsonConverter : JsonConverter<CreatePullReviewComment>
    {
        /// <summary>
        /// Deserializes json to <see cref="CreatePullReviewComment" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override CreatePullReviewComment Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token: the object's own property names sit exactly one level
            // deeper, and its closing token sits at this depth.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Only an object or array start is accepted; any other token throws JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string> body = default;
            Option<long?> newPosition = default;
            Option<long?> oldPosition = default;
            Option<string> path = default;

            while (utf8JsonReader.Read())
            {
                // Stops on the end token that matches the start at the same depth, so nested
                // structures inside an ignored property do not end the read early.
                if ((startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth) ||
                    (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth))
                    break;

                // Names deeper than one level below the start belong to nested values and are
                // passed over.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Advances from the property name to its value token, which each case then
                    // reads.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "body":
                            // GetString gives null for a JSON null, which is rejected after the
                            // loop, and throws InvalidOperationException for a non-string token.
                            body = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "new_position":
                            // A JSON null becomes a set option holding null and is rejected after
                            // the loop. A number such as 12 becomes 12, while a fractional or
                            // out-of-range number makes GetInt64 throw FormatException.
                            newPosition = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "old_position":
                            oldPosition = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "path":
                            path = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        // Unrecognised names are ignored, and a repeated name keeps its last
                        // value.
                        default:
                            break;
                    }
                }
            }

            // A property may be absent, but if present it must not be null: {"path": null} throws
            // ArgumentNullException naming path.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body), "Property is not nullable for class CreatePullReviewComment.");

            if (newPosition.IsSet && newPosition.Value == null)
                throw new ArgumentNullException(nameof(newPosition), "Property is not nullable for class CreatePullReviewComment.");

            if (oldPosition.IsSet && oldPosition.Value == null)
                throw new ArgumentNullException(nameof(oldPosition), "Property is not nullable for class CreatePullReviewComment.");

            if (path.IsSet && path.Value == null)
                throw new ArgumentNullException(nameof(path), "Property is not nullable for class CreatePullReviewComment.");

            // The Options are passed through unchanged, so the constructed object still records
            // which properties appeared in the input.
            return new CreatePullReviewComment(body, newPosition, oldPosition, path);
        }

        /// <summary>
        /// Serializes a <see cref="CreatePullReviewComment" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createPullReviewComment"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, CreatePullReviewComment createPullReviewComment, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // Kept separate from Write so the member list can be emitted into an object the caller
            // has already opened.
            WriteProperties(writer, createPullReviewComment, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="CreatePullReviewComment" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createPullReviewComment"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, CreatePullReviewComment createPullReviewComment, JsonSerializerOptions jsonSerializerOptions)
        {
            // Only the string properties are checked here. A set position option holding null
            // passes these checks and throws InvalidOperationException below when its nullable
            // value is read.
            if (createPullReviewComment.BodyOption.IsSet && createPullReviewComment.Body == null)
                throw new ArgumentNullException(nameof(createPullReviewComment.Body), "Property is required for class CreatePullReviewComment.");

            if (createPullReviewComment.PathOption.IsSet && createPullReviewComment.Path == null)
                throw new ArgumentNullException(nameof(createPullReviewComment.Path), "Property is required for class CreatePullReviewComment.");

            if (createPullReviewComment.BodyOption.IsSet)
                writer.WriteString("body", createPullReviewComment.Body);

            if (createPullReviewComment.NewPositionOption.IsSet)
                writer.WriteNumber("new_position", createPullReviewComment.NewPositionOption.Value!.Value!);

            if (createPullReviewComment.OldPositionOption.IsSet)
                writer.WriteNumber("old_position", createPullReviewComment.OldPositionOption.Value!.Value!);

            if (createPullReviewComment.PathOption.IsSet)
                writer.WriteString("path", createPullReviewComment.Path);
        }
    }
}
