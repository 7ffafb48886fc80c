/*
 * Converts FileCommitResponse to and from JSON with System.Text.Json, mapping keys such as
 * html_url onto constructor arguments wrapped in Option so that a key missing from the JSON stays
 * apart from one that was present. Read walks the tokens of one object, fills a local Option for
 * each known key, rejects any key that was present with a null value, and builds the instance in
 * one constructor call. Write opens an object and hands the body to WriteProperties, which checks
 * the set properties before writing anything and then writes only the set ones. CreatedFormat is
 * static, so one value is shared by every converter instance, and only writing uses it.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="FileCommitResponse" />
    /// </summary>
    public class FileCommitResponseJsonConverter : JsonConverter<FileCommitResponse>
    {
                                /// <summary>
                /// The format to use to serialize Created. If null or empty, a default format will be used.
                /// </summary>
                public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Deserializes json to <see cref="FileCommitResponse" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override FileCommitResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The depth of the opening token is the reference point. The loop ends only on the
            // closing token back at this depth, and only property names exactly one level deeper
            // count, so keys inside author, tree or other nested values are never taken for
            // top-level ones.
            int currentDepth = utf8JsonReader.CurrentDepth;


            // Read is entered with the reader on the value's first token, so a scalar or a JSON
            // null there throws JsonException. An array start is accepted, but no property name
            // can sit one level below an array, so the result then has no Option set.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local stays at its default until its key is read, so a key absent from the JSON
            // reaches the constructor unset and is later skipped by WriteProperties.
            Option<CommitUser> author = default;
            Option<CommitUser> committer = default;
            Option<DateTime?> created = default;
            Option<string> htmlUrl = default;
            Option<string> message = default;
            Option<List<CommitMeta>> parents = default;
            Option<string> sha = default;
            Option<CommitMeta> tree = default;
            Option<string> url = default;

            // Each Read advances one token. The values of unknown keys are stepped through token
            // by token and ignored, because any property names inside them sit deeper than one
            // level.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    // GetString returns the key text, and the Read after it moves onto the value's
                    // first token, which every case below expects. The switch compares keys
                    // exactly and case-sensitively.
                    string? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "author":
                            // JsonSerializer.Deserialize consumes the whole nested value with the
                            // same options and leaves the reader on its last token, so the loop's
                            // next Read moves to the following key. A JSON null yields a set
                            // Option that holds null, which is rejected after the loop.
                            author = new Option<CommitUser>(JsonSerializer.Deserialize<CommitUser>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "committer":
                            committer = new Option<CommitUser>(JsonSerializer.Deserialize<CommitUser>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "created":
                            // The text is parsed by the serializer's own DateTime handling, not
                            // with CreatedFormat, and then widened to DateTime?. A JSON null here
                            // makes the serializer throw JsonException, because DateTime cannot
                            // hold null.
                            created = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "html_url":
                            // GetString returns the text for a string token and null for a JSON
                            // null. Any other token, such as a number, makes it throw
                            // InvalidOperationException.
                            htmlUrl = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "message":
                            message = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "parents":
                            parents = new Option<List<CommitMeta>>(JsonSerializer.Deserialize<List<CommitMeta>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "sha":
                            sha = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "tree":
                            tree = new Option<CommitMeta>(JsonSerializer.Deserialize<CommitMeta>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "url":
                            url = new Option<string>(utf8JsonReader.GetString());
                            break;
                        // Unknown keys are ignored and leave every local unchanged.
                        default:
                            break;
                    }
                }
            }

            // These checks run after the loop has stopped on the closing token, which leaves the
            // reader where the serializer expects a converter to finish. For example, {"sha":
            // null} sets sha with a null value and throws ArgumentNullException, while {} passes
            // every check and yields an instance with nothing set.
            if (author.IsSet && author.Value == null)
                throw new ArgumentNullException(nameof(author), "Property is not nullable for class FileCommitResponse.");

            if (committer.IsSet && committer.Value == null)
                throw new ArgumentNullException(nameof(committer), "Property is not nullable for class FileCommitResponse.");

            if (created.IsSet && created.Value == null)
                throw new ArgumentNullException(nameof(created), "Property is not nullable for class FileCommitResponse.");

            if (htmlUrl.IsSet && htmlUrl.Value == null)
                throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class FileCommitResponse.");

            if (message.IsSet && message.Value == null)
                throw new ArgumentNullException(nameof(message), "Property is not nullable for class FileCommitResponse.");

            if (parents.IsSet && parents.Value == null)
                throw new ArgumentNullException(nameof(parents), "Property is not nullable for class FileCommitResponse.");

            if (sha.IsSet && sha.Value == null)
                throw new ArgumentNullException(nameof(sha), "Property is not nullable for class FileCommitResponse.");

            if (tree.IsSet && tree.Value == null)
                throw new ArgumentNullException(nameof(tree), "Property is not nullable for class FileCommitResponse.");

            if (url.IsSet && url.Value == null)
                throw new ArgumentNullException(nameof(url), "Property is not nullable for class FileCommitResponse.");

            // The constructor receives the Options themselves, so the instance keeps track of
            // which keys were present.
            return new FileCommitResponse(author, committer, created, htmlUrl, message, parents, sha, tree, url);
        }

        /// <summary>
        /// Serializes a <see cref="FileCommitResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fileCommitResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, FileCommitResponse fileCommitResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties writes only name/value pairs, so it needs an object already open on
            // the writer; here Write supplies the braces around it.
            WriteProperties(writer, fileCommitResponse, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="FileCommitResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fileCommitResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, FileCommitResponse fileCommitResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // All null checks run before the first property is written, so a failing instance
            // throws after only the opening brace from Write. Created is not checked here.
            if(fileCommitResponse.AuthorOption.IsSet && fileCommitResponse.Author == null)
                throw new ArgumentNullException(nameof(fileCommitResponse.Author), "Property is required for class FileCommitResponse.");

            if(fileCommitResponse.CommitterOption.IsSet && fileCommitResponse.Committer == null)
                throw new ArgumentNullException(nameof(fileCommitResponse.Committer), "Property is required for class FileCommitResponse.");

            if(fileCommitResponse.HtmlUrlOption.IsSet && fileCommitResponse.HtmlUrl == null)
                throw new ArgumentNullException(nameof(fileCommitResponse.HtmlUrl), "Property is required for class FileCommitResponse.");

            if(fileCommitResponse.MessageOption.IsSet && fileCommitResponse.Message == null)
                throw new ArgumentNullException(nameof(fileCommitResponse.Message), "Property is required for class FileCommitResponse.");

            if(fileCommitResponse.ParentsOption.IsSet && fileCommitResponse.Parents == null)
                throw new ArgumentNullException(nameof(fileCommitResponse.Parents), "Property is required for class FileCommitResponse.");

            if(fileCommitResponse.ShaOption.IsSet && fileCommitResponse.Sha == null)
                throw new ArgumentNullException(nameof(fileCommitResponse.Sha), "Property is required for class FileCommitResponse.");

            if(fileCommitResponse.TreeOption.IsSet && fileCommitResponse.Tree == null)
                throw new ArgumentNullException(nameof(fileCommitResponse.Tree), "Property is required for class FileCommitResponse.");

            if(fileCommitResponse.UrlOption.IsSet && fileCommitResponse.Url == null)
                throw new ArgumentNullException(nameof(fileCommitResponse.Url), "Property is required for class FileCommitResponse.");

            // Properties are always written in this fixed order, whatever order the input had. An
            // unset property is left out entirely rather than written as null.
            if (fileCommitResponse.AuthorOption.IsSet)
            {
                writer.WritePropertyName("author");
                // Nested values go back through the serializer with the same options, so whatever
                // converter those options hold for CommitUser is used.
                JsonSerializer.Serialize(writer, fileCommitResponse.Author, jsonSerializerOptions);
            }
            if (fileCommitResponse.CommitterOption.IsSet)
            {
                writer.WritePropertyName("committer");
                JsonSerializer.Serialize(writer, fileCommitResponse.Committer, jsonSerializerOptions);
            }
            if (fileCommitResponse.CreatedOption.IsSet)
                writer.WriteString("created", fileCommitResponse.CreatedOption.Value.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (fileCommitResponse.HtmlUrlOption.IsSet)
                writer.WriteString("html_url", fileCommitResponse.HtmlUrl);

            if (fileCommitResponse.MessageOption.IsSet)
                writer.WriteString("message", fileCommitResponse.Message);

            if (fileCommitResponse.ParentsOption.IsSet)
            {
                writer.WritePropertyName("parents");
                // The list is written as a JSON array, each element going through the serializer
                // with the same options.
                JsonSerializer.Serialize(writer, fileCommitResponse.Parents, jsonSerializerOptions);
            }
            if (fileCommitResponse.ShaOption.IsSet)
                writer.WriteString("sha", fileCommitResponse.Sha);

            if (fileCommitResponse.TreeOption.IsSet)
            {
                writer.WritePropertyName("tree");
                JsonSerializer.Serialize(writer, fileCommitResponse.Tree, jsonSerializerOptions);
            }
            if (fileCommitResponse.UrlOption.IsSet)
                writer.WriteString("url", fileCommitResponse.Url);
        }
    }
}
