/*
 * Converts FileLinksResponse, which has three string links, to and from JSON. Read gathers git,
 * html and self from one object into Options, throws if any key that appeared holds null, and
 * builds the instance. Write opens an object and lets WriteProperties check the set strings and
 * then write only those, in a fixed order.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="FileLinksResponse" />
    /// </summary>
    public class FileLinksResponseJsonConverter : JsonConverter<FileLinksResponse>
    {
        /// <summary>
        /// Deserializes json to <see cref="FileLinksResponse" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override FileLinksResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The loop stops on the closing token back at this depth, and only keys exactly one
            // level deeper are read as the object's own.
            int currentDepth = utf8JsonReader.CurrentDepth;


            // A scalar or null start throws JsonException. An array start is accepted, but holds
            // no keys one level down, so the result has nothing set.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string> git = default;
            Option<string> html = default;
            Option<string> self = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // This moves onto the value token, which GetString below reads.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "git":
                            // GetString returns null for a JSON null and throws
                            // InvalidOperationException for non-string tokens, such as a number or
                            // a nested object.
                            git = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "html":
                            html = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "self":
                            self = new Option<string>(utf8JsonReader.GetString());
                            break;
                        default:
                            // An unknown key's value is passed over by the loop: any keys inside
                            // it sit deeper than one level.
                            break;
                    }
                }
            }

            // For example, {"git": "a", "html": null} sets both Options, git passes, and html
            // throws ArgumentNullException. A key that is absent stays unset and passes.
            if (git.IsSet && git.Value == null)
                throw new ArgumentNullException(nameof(git), "Property is not nullable for class FileLinksResponse.");

            if (html.IsSet && html.Value == null)
                throw new ArgumentNullException(nameof(html), "Property is not nullable for class FileLinksResponse.");

            if (self.IsSet && self.Value == null)
                throw new ArgumentNullException(nameof(self), "Property is not nullable for class FileLinksResponse.");

            // Passing the Options keeps absent links apart from present ones.
            return new FileLinksResponse(git, html, self);
        }

        /// <summary>
        /// Serializes a <see cref="FileLinksResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fileLinksResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, FileLinksResponse fileLinksResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties writes the pairs only; Write supplies the enclosing braces.
            WriteProperties(writer, fileLinksResponse, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="FileLinksResponse" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="fileLinksResponse"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, FileLinksResponse fileLinksResponse, JsonSerializerOptions jsonSerializerOptions)
        {
            // Every check comes before the first WriteString, so a failing instance has only the
            // opening brace written.
            if(fileLinksResponse.GitOption.IsSet && fileLinksResponse.Git == null)
                throw new ArgumentNullException(nameof(fileLinksResponse.Git), "Property is required for class FileLinksResponse.");

            if(fileLinksResponse.HtmlOption.IsSet && fileLinksResponse.Html == null)
                throw new ArgumentNullException(nameof(fileLinksResponse.Html), "Property is required for class FileLinksResponse.");

            if(fileLinksResponse.SelfOption.IsSet && fileLinksResponse.Self == null)
                throw new ArgumentNullException(nameof(fileLinksResponse.Self), "Property is required for class FileLinksResponse.");

            // Unset links are left out of the output, not written as null; the order is always
            // git, html, self.
            if (fileLinksResponse.GitOption.IsSet)
                writer.WriteString("git", fileLinksResponse.Git);

            if (fileLinksResponse.HtmlOption.IsSet)
                writer.WriteString("html", fileLinksResponse.Html);

            if (fileLinksResponse.SelfOption.IsSet)
                writer.WriteString("self", fileLinksResponse.Self);
        }
    }
}
