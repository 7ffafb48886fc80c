/*
 * Reads and writes RenameUserOption as a JSON object whose only recognised member is new_username.
 * Read walks tokens from the opening token to its matching close at the same depth, keeps
 * new_username, ignores every other member, and rejects input where that member is missing or
 * null. Write puts the braces around WriteProperties, and WriteProperties refuses a null
 * NewUsername before it writes the single string pair.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
#nullable enable

    /// <summary>
    /// RenameUserOptionJsonConverter
    /// </summary>
    public class RenameUserOptionJsonConverter : JsonConverter<RenameUserOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="RenameUserOption"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override RenameUserOption? Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The depth of the opening token is the reference point for two tests: finding the
            // matching close token, and picking out the object's own member names so that names
            // inside nested values are passed over.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The reader must already sit on the value's first token. A scalar, such as a bare
            // string, is rejected with JsonException before anything is read.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string?> newUsername = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only direct members count. For an object opened at depth 0 its names sit at
                // depth 1, so in {"x":{"new_username":"a"}} the inner name is at depth 2, is never
                // read, and newUsername stays unset.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "new_username":
                            // GetString returns null for a JSON null, and the check below rejects
                            // it; a number or other non-string token makes GetString throw. If the
                            // member appears twice, the later value overwrites the earlier one.
                            newUsername = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Absent and null are kept apart: a missing member raises ArgumentException here,
            // while an explicit null raises the ArgumentNullException below. An array input has no
            // direct member names, so it ends up here.
            if (!newUsername.IsSet)
                throw new ArgumentException("Property is required for class RenameUserOption.", nameof(newUsername));

            if (newUsername.IsSet && newUsername.Value == null)
                throw new ArgumentNullException(nameof(newUsername), "Property is not nullable for class RenameUserOption.");

            return new RenameUserOption(newUsername.Value);
        }

        /// <summary>
        /// Serializes a <see cref="RenameUserOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="renameUserOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, RenameUserOption renameUserOption, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, renameUserOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="RenameUserOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="renameUserOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, RenameUserOption renameUserOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // This check runs before anything is written, so a null name leaves only the opening
            // brace that Write has already emitted.
            if (renameUserOption.NewUsername == null)
                throw new ArgumentNullException(nameof(renameUserOption.NewUsername), "Property is required for class RenameUserOption.");

            writer.WriteString("new_username", renameUserOption.NewUsername);
        }
    }
}
