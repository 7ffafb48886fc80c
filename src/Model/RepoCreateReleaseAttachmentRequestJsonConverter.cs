/*
 * Reads and writes RepoCreateReleaseAttachmentRequest as a JSON object with one optional member,
 * attachment, held as a Stream. Read walks only the object's direct members, sends the attachment
 * value to the serializer with the caller's options, and rejects an attachment that is present but
 * null. Write opens the object and calls WriteProperties, which writes attachment only when its
 * Option is set, again through the serializer.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.IO;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
#nullable enable

    /// <summary>
    /// A Json converter for type <see cref="RepoCreateReleaseAttachmentRequest" />
    /// </summary>
    public class RepoCreateReleaseAttachmentRequestJsonConverter : JsonConverter<RepoCreateReleaseAttachmentRequest>
    {
        /// <summary>
        /// Deserializes json to <see cref="RepoCreateReleaseAttachmentRequest" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override RepoCreateReleaseAttachmentRequest? Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The recorded depth marks where this value ends, and which member names are direct
            // children rather than names inside a nested value.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Any token other than StartObject or StartArray raises JsonException. An array start
            // is accepted, but it holds no direct member names, so attachment stays unset.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Attachment stays at default until an attachment member is read, so the IsSet check
            // below can tell a missing member from a null one.
            Option<Stream?> attachment = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // The test depth + 1 ignores names inside nested values. An unknown member's
                // value, including any nested object, is passed over by the loop without being
                // read.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "attachment":
                            // How the value becomes a Stream depends entirely on what the passed
                            // options provide for Stream. A null result survives the ! operator
                            // and is rejected below. A repeated attachment name overwrites the
                            // earlier value.
                            attachment = new Option<Stream?>(JsonSerializer.Deserialize<Stream?>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // A missing attachment passes this check and leaves the Option unset; only an
            // attachment present with a null value throws.
            if (attachment.IsSet && attachment.Value == null)
                throw new ArgumentNullException(nameof(attachment), "Property is not nullable for class RepoCreateReleaseAttachmentRequest.");

            // The Option is passed, not its value, so the request keeps whether attachment was
            // present.
            return new RepoCreateReleaseAttachmentRequest(attachment);
        }

        /// <summary>
        /// Serializes a <see cref="RepoCreateReleaseAttachmentRequest" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="repoCreateReleaseAttachmentRequest"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, RepoCreateReleaseAttachmentRequest repoCreateReleaseAttachmentRequest, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, repoCreateReleaseAttachmentRequest, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="RepoCreateReleaseAttachmentRequest" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="repoCreateReleaseAttachmentRequest"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, RepoCreateReleaseAttachmentRequest repoCreateReleaseAttachmentRequest, JsonSerializerOptions jsonSerializerOptions)
        {
            // The null check comes before any output, so a set-but-null attachment throws with
            // only Write's opening brace on the writer.
            if (repoCreateReleaseAttachmentRequest.AttachmentOption.IsSet && repoCreateReleaseAttachmentRequest.Attachment == null)
                throw new ArgumentNullException(nameof(repoCreateReleaseAttachmentRequest.Attachment), "Property is required for class RepoCreateReleaseAttachmentRequest.");

            // When attachment is unset, nothing is written and the object is empty: {}.
            if (repoCreateReleaseAttachmentRequest.AttachmentOption.IsSet)
            {
                writer.WritePropertyName("attachment");
                JsonSerializer.Serialize(writer, repoCreateReleaseAttachmentRequest.Attachment, jsonSerializerOptions);
            }
        }
    }
}
