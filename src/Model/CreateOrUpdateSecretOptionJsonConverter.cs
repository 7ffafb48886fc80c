/*
 * Converts CreateOrUpdateSecretOption to and from JSON with System.Text.Json. Read walks the
 * reader token by token and keeps only the top-level "data" and "description" keys. It then
 * requires data to be present and non-null, and description to be non-null if present, before
 * building the object. Write opens a JSON object and hands off to WriteProperties, which applies
 * the same null rules and writes description only when its option is set, so an absent description
 * stays absent on a round trip.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="CreateOrUpdateSecretOption" />
    /// </summary>
    public class CreateOrUpdateSecretOptionJsonConverter : JsonConverter<CreateOrUpdateSecretOption>
    {
        /// <summary>
        /// The method called to read and parse a JSON object into an instance of type CreateOrUpdateSecretOption
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="JsonException"></exception>
        /// <returns></returns>
        public override CreateOrUpdateSecretOption Read(
            ref Utf8JsonReader utf8JsonReader,
            Type typeToConvert,
            JsonSerializerOptions jsonSerializerOptions)
        {
            // This is the depth of the opening token; the object's own keys sit exactly one level
            // deeper, which is how the loop tells them apart from keys inside nested values.
            int currentDepth = utf8JsonReader.CurrentDepth;

            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string> data = default;
            Option<string> description = default;

            // The loop runs until the end token that matches the start at the same depth and
            // leaves the reader on it, as a converter must; a repeated key overwrites the earlier
            // value.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Keys at deeper levels, such as those inside a nested object under an unknown
                // key, fail this depth test and are passed over along with that value. With a
                // top-level array no key sits one level down, so data stays unset and the required
                // check below throws.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // This moves onto the value token; GetString returns null for a JSON null and
                    // throws InvalidOperationException for a number, boolean or container.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "data":
                            data = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "description":
                            description = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // A missing key gives ArgumentException. An explicit "data": null passes this check
            // but leaves a set option with a null value, which the next check rejects with
            // ArgumentNullException.
            if (!data.IsSet)
                throw new ArgumentException("Property is required for class CreateOrUpdateSecretOption.", nameof(data));

            if (data.IsSet && data.Value == null)
                throw new ArgumentNullException(nameof(data), "Property is not nullable for class CreateOrUpdateSecretOption.");

            if (description.IsSet && description.Value == null)
                throw new ArgumentNullException(nameof(description), "Property is not nullable for class CreateOrUpdateSecretOption.");

            // description is passed as its Option so the object keeps whether the key was present,
            // which WriteProperties uses to decide whether to write it.
            return new CreateOrUpdateSecretOption(data.Value, description);
        }

        /// <summary>
        /// The method called to serialize CreateOrUpdateSecretOption to JSON
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createOrUpdateSecretOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(
            Utf8JsonWriter writer,
            CreateOrUpdateSecretOption createOrUpdateSecretOption,
            JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, createOrUpdateSecretOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of CreateOrUpdateSecretOption
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createOrUpdateSecretOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(
            Utf8JsonWriter writer,
            CreateOrUpdateSecretOption createOrUpdateSecretOption,
            JsonSerializerOptions jsonSerializerOptions)
        {
            // The checks run before any key is written, but the object start written by Write is
            // already out if one of them throws.
            if (createOrUpdateSecretOption.Data == null)
                throw new ArgumentNullException(nameof(createOrUpdateSecretOption.Data), "Property is required for class CreateOrUpdateSecretOption.");

            if (createOrUpdateSecretOption.DescriptionOption.IsSet && createOrUpdateSecretOption.Description == null)
                throw new ArgumentNullException(nameof(createOrUpdateSecretOption.Description), "Property is required for class CreateOrUpdateSecretOption.");

            writer.WriteString("data", createOrUpdateSecretOption.Data);

            if (createOrUpdateSecretOption.DescriptionOption.IsSet)
                writer.WriteString("description", createOrUpdateSecretOption.Description);
        }
    }
}
