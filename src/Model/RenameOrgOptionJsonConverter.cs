/*
 * Reads and writes a RenameOrgOption as a JSON object holding the single key new_name. Read scans
 * top-level keys with the same depth tracking as the Release converter, requires new_name to be
 * present and non-null, and builds the option from it. Write emits just that key inside braces and
 * refuses a null name.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;


namespace Mivaza.Net.Model
{
    /// <summary>
    /// A JsonConverter for type RenameOrgOption
    /// </summary>
    public class RenameOrgOptionJsonConverter : JsonConverter<RenameOrgOption>
    {
        /// <summary>
        /// Returns a RenameOrgOption from the Json object
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override RenameOrgOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Only property names one level below this depth are matched, so a new_name key inside
            // a nested value is ignored.
            int currentDepth = utf8JsonReader.CurrentDepth;

            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string?> newName = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        // GetString gives null for a JSON null and throws
                        // InvalidOperationException for a non-string token such as a number.
                        case "new_name":
                            newName = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        default:
                            break;
                    }
                }
            }

            // Unlike Release, this key is mandatory. {} raises ArgumentException here, while
            // {"new_name": null} passes this check and fails the next one with
            // ArgumentNullException.
            if (!newName.IsSet)
                throw new ArgumentException("Property is required for class RenameOrgOption.", nameof(newName));

            if (newName.IsSet && newName.Value == null)
                throw new ArgumentNullException(nameof(newName), "Property is not nullable for class RenameOrgOption.");

            // The two checks above ensure a non-null string, which is why the value is taken with
            // the null-forgiving operator.
            return new RenameOrgOption(newName.Value!);
        }

        /// <summary>
        /// Serializes a RenameOrgOption
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="renameOrgOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, RenameOrgOption renameOrgOption, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, renameOrgOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a RenameOrgOption
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="renameOrgOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, RenameOrgOption renameOrgOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // Checked before writing, so a null name throws instead of producing "new_name": null.
            if (renameOrgOption.NewName == null)
                throw new ArgumentNullException(nameof(renameOrgOption.NewName), "Property is required for class RenameOrgOption.");

            // The key is always written because the property is required, and an empty string is
            // written as-is.
            writer.WriteString("new_name", renameOrgOption.NewName);
        }
    }
}
