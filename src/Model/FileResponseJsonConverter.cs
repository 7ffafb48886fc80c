/*
 * Converts FileResponse to and from JSON. Read collects commit, content and verification from one
 * object into Options, each nested value going through the serializer and so through whichever
 * converters the options hold. After the object ends, it rejects any of the three that appeared
 * with a null value and builds the instance. Write opens an object and lets WriteProperties check
 * the set properties and then write only those, in a fixed order.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="FileResponse" />
    /// </summary>
    public class FileResponseJsonConverter : JsonConverter<FileResponse>
    {
        /// <summary>
        /// Deserializes json to <see cref="FileResponse" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override FileResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The loop ends on the closing token back at this depth, and only keys exactly one
            // level deeper are taken as this object's own.
            int currentDepth = utf8JsonReader.CurrentDepth;


            // Scalars and null throw JsonException. An array start is accepted but yields an
            // instance with nothing set, since an array holds no keys one level down.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<FileCommitResponse> commit = default;
            Option<ContentsResponse> content = default;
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
                    // This moves onto the value, where the serializer calls below expect to start.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "commit":
                            // The nested object is read completely with the same options, leaving
                            // the reader on its last token for the loop's next Read to step past.
                            commit = new Option<FileCommitResponse>(JsonSerializer.Deserialize<FileCommitResponse>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "content":
                            // Here content is parsed as a ContentsResponse, so a JSON null leaves
                            // a set Option holding null, which is rejected after the loop.
                            content = new Option<ContentsResponse>(JsonSerializer.Deserialize<ContentsResponse>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "verification":
                            verification = new Option<PayloadCommitVerification>(JsonSerializer.Deserialize<PayloadCommitVerification>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }

            // All three properties are null-checked, content included. For example, {"content":
            // null} throws ArgumentNullException, while {} yields an instance with nothing set.
            if (commit.IsSet && commit.Value == null)
                throw new ArgumentNullException(nameof(commit), "Property is not nullable for class FileResponse.");

            if (content.IsSet && content.Value == null)
                throw new ArgumentNullException(nameof(content), "Property is not nullable for class FileResponse.");

            if (verification.IsSet && verification.Value == null)
                throw new ArgumentNullException(nameof(verification), "Property is not nullable for class FileResponse.");

            // The Options go to the constructor unchanged, so the instance records which keys
            // appeared.
            return new FileResponse(commit, content, verification);
        }

        /// <summary>
        /// Serializes a <see cref="FileResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fileResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, FileResponse fileResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties writes only the pairs, between the braces that Write opens and
            // closes.
            WriteProperties(writer, fileResponse, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="FileResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fileResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, FileResponse fileResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // The checks all come before any property is written.
            if(fileResponse.CommitOption.IsSet && fileResponse.Commit == null)
                throw new ArgumentNullException(nameof(fileResponse.Commit), "Property is required for class FileResponse.");

            if(fileResponse.ContentOption.IsSet && fileResponse.Content == null)
                throw new ArgumentNullException(nameof(fileResponse.Content), "Property is required for class FileResponse.");

            if(fileResponse.VerificationOption.IsSet && fileResponse.Verification == null)
                throw new ArgumentNullException(nameof(fileResponse.Verification), "Property is required for class FileResponse.");

            // Unset properties are left out of the output; set ones are written in the order
            // commit, content, verification.
            if (fileResponse.CommitOption.IsSet)
            {
                writer.WritePropertyName("commit");
                JsonSerializer.Serialize(writer, fileResponse.Commit, jsonSerializerOptions);
            }
            if (fileResponse.ContentOption.IsSet)
            {
                writer.WritePropertyName("content");
                // The nested ContentsResponse is written through the serializer with the same
                // options, so any converter those options hold for it applies.
                JsonSerializer.Serialize(writer, fileResponse.Content, jsonSerializerOptions);
            }
            if (fileResponse.VerificationOption.IsSet)
            {
                writer.WritePropertyName("verification");
                JsonSerializer.Serialize(writer, fileResponse.Verification, jsonSerializerOptions);
            }
        }
    }
}
