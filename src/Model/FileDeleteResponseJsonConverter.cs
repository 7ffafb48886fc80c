/*
 * Converts FileDeleteResponse to and from JSON. Read walks one object, stores commit, content and
 * verification in Options that record whether each key appeared, rejects a null commit or
 * verification, and builds the instance. Write opens an object and lets WriteProperties check the
 * set properties and then write only those. Reading commit goes through the serializer, so the
 * FileCommitResponse converter registered in the options takes part, and its exceptions pass
 * through.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="FileDeleteResponse" />
    /// </summary>
    public class FileDeleteResponseJsonConverter : JsonConverter<FileDeleteResponse>
    {
        /// <summary>
        /// Deserializes json to <see cref="FileDeleteResponse" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override FileDeleteResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Ending the loop and choosing top-level keys both depend on this starting depth: the
            // closing token must be back at it, and own keys sit exactly one level below it.
            int currentDepth = utf8JsonReader.CurrentDepth;


            // A scalar or null start throws JsonException. An array start is accepted, but it
            // holds no property names one level down, so every Option stays unset.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<FileCommitResponse> commit = default;
            Option<Object> content = default;
            Option<PayloadCommitVerification> verification = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // This moves from the key onto its value, so each case below starts on the
                    // value's first token.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "commit":
                            // The nested object is read with the same options and consumed
                            // completely, which leaves the reader on its last token for the loop
                            // to step past.
                            commit = new Option<FileCommitResponse>(JsonSerializer.Deserialize<FileCommitResponse>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "content":
                            // Deserializing to Object yields a JsonElement for any non-null value
                            // and null for a JSON null. Content has no null check below, so
                            // "content": null gives a set Option holding null.
                            content = new Option<Object>(JsonSerializer.Deserialize<Object>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "verification":
                            verification = new Option<PayloadCommitVerification>(JsonSerializer.Deserialize<PayloadCommitVerification>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }

            // An explicit JSON null for commit or verification throws ArgumentNullException, not
            // JsonException. Callers catching only JsonException do not see it. The content of a
            // deleted file is null.
            if (commit.IsSet && commit.Value == null)
                throw new ArgumentNullException(nameof(commit), "Property is not nullable for class FileDeleteResponse.");

            if (verification.IsSet && verification.Value == null)
                throw new ArgumentNullException(nameof(verification), "Property is not nullable for class FileDeleteResponse.");

            // The Options are passed as they are, so the instance keeps track of which keys were
            // present.
            return new FileDeleteResponse(commit, content, verification);
        }

        /// <summary>
        /// Serializes a <see cref="FileDeleteResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fileDeleteResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, FileDeleteResponse fileDeleteResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties writes only the name/value pairs; the braces come from Write.
            WriteProperties(writer, fileDeleteResponse, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="FileDeleteResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fileDeleteResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, FileDeleteResponse fileDeleteResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // All checks run before any property is written.
            if(fileDeleteResponse.CommitOption.IsSet && fileDeleteResponse.Commit == null)
                throw new ArgumentNullException(nameof(fileDeleteResponse.Commit), "Property is required for class FileDeleteResponse.");

            // A set Content holding null throws here, although Read accepts "content": null
            // without error.
            if(fileDeleteResponse.ContentOption.IsSet && fileDeleteResponse.Content == null)
                throw new ArgumentNullException(nameof(fileDeleteResponse.Content), "Property is required for class FileDeleteResponse.");

            if(fileDeleteResponse.VerificationOption.IsSet && fileDeleteResponse.Verification == null)
                throw new ArgumentNullException(nameof(fileDeleteResponse.Verification), "Property is required for class FileDeleteResponse.");

            if (fileDeleteResponse.CommitOption.IsSet)
            {
                writer.WritePropertyName("commit");
                JsonSerializer.Serialize(writer, fileDeleteResponse.Commit, jsonSerializerOptions);
            }
            if (fileDeleteResponse.ContentOption.IsSet)
            {
                writer.WritePropertyName("content");
                // Object values are serialized by their runtime type, so a JsonElement from Read
                // is written out as the JSON it holds.
                JsonSerializer.Serialize(writer, fileDeleteResponse.Content, jsonSerializerOptions);
            }
            if (fileDeleteResponse.VerificationOption.IsSet)
            {
                writer.WritePropertyName("verification");
                JsonSerializer.Serialize(writer, fileDeleteResponse.Verification, jsonSerializerOptions);
            }
        }
    }
}
