/*
 * Converts UserBadgeOption to and from JSON, carrying one optional list of strings under the key
 * badge_slugs. Read finds that key at the top level of the object, deserializes the array with the
 * caller's options and rejects an explicit null. Write opens an object and lets WriteProperties
 * emit the key only when its Option is set.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Custom JsonConverter for the UserBadgeOption to handle Option references and properties.
    /// </summary>
    public class UserBadgeOptionJsonConverter : JsonConverter<UserBadgeOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="UserBadgeOption"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override UserBadgeOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Starting depth; the loop uses it to find the matching end token and to accept only
            // keys directly inside this object.
            int currentDepth = utf8JsonReader.CurrentDepth;

            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<List<string>?> badgeSlugs = default;

            // Walks every token of the value, nested ones included; unknown keys and their
            // contents fall through because their tokens fail the depth test.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;
                
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? localVarPropertyName = utf8JsonReader.GetString();
                    // Moves from the key to its value, so the serializer call below starts on the
                    // array's first token.
                    utf8JsonReader.Read();

                    switch (localVarPropertyName)
                    {
                        case "badge_slugs":
                            // Deserializing with the caller's options leaves the reader on the
                            // array's end token, so the loop resumes after it. A JSON null yields
                            // a null list, rejected below, and a non-array value makes the
                            // serializer throw JsonException. A repeated key replaces the earlier
                            // list.
                            badgeSlugs = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }

            // Only a key present with a null value fails, and it fails as ArgumentNullException
            // rather than JsonException.
            if (badgeSlugs.IsSet && badgeSlugs.Value == null)
                throw new ArgumentNullException(nameof(badgeSlugs), "Property is not nullable for class UserBadgeOption.");

            return new UserBadgeOption(badgeSlugs);
        }

        /// <summary>
        /// Serializes a <see cref="UserBadgeOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="userBadgeOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, UserBadgeOption userBadgeOption, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, userBadgeOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="UserBadgeOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="userBadgeOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, UserBadgeOption userBadgeOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // A set but null list throws before the property name is written, so no dangling name
            // is left on the writer.
            if (userBadgeOption.BadgeSlugsOption.IsSet && userBadgeOption.BadgeSlugs == null)
                throw new ArgumentNullException(nameof(userBadgeOption.BadgeSlugs), "Property is required for class UserBadgeOption.");

            if (userBadgeOption.BadgeSlugsOption.IsSet)
            {
                writer.WritePropertyName("badge_slugs");
                // The list goes through the serializer with the same options and comes out as a
                // JSON array of strings after the name written above.
                JsonSerializer.Serialize(writer, userBadgeOption.BadgeSlugs, jsonSerializerOptions);
            }
        }
    }
}
