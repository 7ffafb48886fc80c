/*
 * Converts WikiCommit to and from JSON. Read scans one object for author, commiter, message and
 * sha, storing each in an Option so that absent properties stay unset, and rejects any given as
 * JSON null before calling the constructor. The two CommitUser properties are read and written
 * through JsonSerializer with the caller's options, so any handling those options give CommitUser
 * applies to them; message and sha are plain strings. Write puts object braces around
 * WriteProperties, which emits only the set properties.
 */
#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using System.Text.Json;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A custom JsonConverter to properly compose the property type Option typese.
    /// </summary> 
    public class WikiCommitJsonConverter : JsonConverter<WikiCommit>
    {
        /// <summary>
        /// Deserializes json to <see cref="WikiCommit"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>       
        public override WikiCommit Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The starting depth identifies both the matching close token and the level at which
            // this object's own property names appear.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Only an object or array start is accepted; anything else throws JsonException
            // without advancing the reader.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // All four Options begin unset; the constructor receives unset for any property the
            // JSON leaves out.
            Option<CommitUser?> author = default;
            Option<CommitUser?> commiter = default;
            Option<string?> message = default;
            Option<string?> sha = default;

            // The loop stops at the close token at the saved depth, and tokens of skipped or
            // nested values pass through it unhandled.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // A property name one level below the start belongs to this object; deeper names,
                // such as those inside author, are left to the nested deserialization.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "author":
                            // Deserialize consumes the whole nested value and leaves the reader on
                            // its last token, so the outer loop resumes after it; a JSON null here
                            // yields null, which is rejected below.
                            author = new Option<CommitUser?>(JsonSerializer.Deserialize<CommitUser>(ref utf8JsonReader, jsonSerializerOptions)); 
                            break;
                        case "commiter":
                            commiter = new Option<CommitUser?>(JsonSerializer.Deserialize<CommitUser>(ref utf8JsonReader, jsonSerializerOptions)); 
                            break;
                        case "message":
                            // GetString gives null for a JSON null and throws
                            // InvalidOperationException for a non-string token.
                            message = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "sha":
                            sha = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        default:
                            break;
                    }
                }
            }

            // A property that is present with value null throws ArgumentNullException, while an
            // absent one passes unset; with a duplicate name, only the last value is checked.
            if (author.IsSet && author.Value == null)
                throw new ArgumentNullException(nameof(author), "Property is not nullable for class WikiCommit.");

            if (commiter.IsSet && commiter.Value == null)
                throw new ArgumentNullException(nameof(commiter), "Property is not nullable for class WikiCommit.");

            if (message.IsSet && message.Value == null)
                throw new ArgumentNullException(nameof(message), "Property is not nullable for class WikiCommit.");

            if (sha.IsSet && sha.Value == null)
                throw new ArgumentNullException(nameof(sha), "Property is not nullable for class WikiCommit.");

            // The Options are passed as read, so the set or unset state of each property carries
            // into the instance.
            return new WikiCommit(author, commiter, message, sha);
        }

        /// <summary>
        /// Serializes a <see cref="WikiCommit"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="wikiCommit"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, WikiCommit wikiCommit, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // The braces are written here, and WriteProperties can also be called by code that
            // writes into an object it has already opened.
            WriteProperties(writer, wikiCommit, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="WikiCommit"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="wikiCommit"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, WikiCommit wikiCommit, JsonSerializerOptions jsonSerializerOptions)
        {
            // All four null checks finish before any member is written, so a set-but-null property
            // throws before WriteProperties emits anything.
            if (wikiCommit.AuthorOption.IsSet && wikiCommit.Author == null)
                throw new ArgumentNullException(nameof(wikiCommit.Author), "Property is required for class WikiCommit.");

            if (wikiCommit.CommiterOption.IsSet && wikiCommit.Commiter == null)
                throw new ArgumentNullException(nameof(wikiCommit.Commiter), "Property is required for class WikiCommit.");

            if (wikiCommit.MessageOption.IsSet && wikiCommit.Message == null)
                throw new ArgumentNullException(nameof(wikiCommit.Message), "Property is required for class WikiCommit.");

            if (wikiCommit.ShaOption.IsSet && wikiCommit.Sha == null)
                throw new ArgumentNullException(nameof(wikiCommit.Sha), "Property is required for class WikiCommit.");

            // The property name is written first and the serializer then writes the CommitUser
            // value after it, using the same options passed to this converter.
            if (wikiCommit.AuthorOption.IsSet)
            {
                writer.WritePropertyName("author");
                JsonSerializer.Serialize(writer, wikiCommit.Author, jsonSerializerOptions);
            }
            if (wikiCommit.CommiterOption.IsSet)
            {
                writer.WritePropertyName("commiter");
                JsonSerializer.Serialize(writer, wikiCommit.Commiter, jsonSerializerOptions);
            }
            // Unset properties are omitted rather than written as null, and members are always
            // emitted in this fixed order.
            if (wikiCommit.MessageOption.IsSet)
                writer.WriteString("message", wikiCommit.Message);

            if (wikiCommit.ShaOption.IsSet)
                writer.WriteString("sha", wikiCommit.Sha);
        }
    }
}
