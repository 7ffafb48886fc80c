/*
 * Reads a JSON object into a ChangedFile and writes one back, with every property optional. Read
 * scans the top-level properties of one object and records each known one in an Option, so absent
 * and present values stay distinct. It rejects any property that is present but null. The counts
 * additions, changes and deletions are read as 64-bit integers and the rest as strings. Write
 * wraps WriteProperties in an object, and WriteProperties emits only the set properties, in a
 * fixed order that does not depend on the input order.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A JsonConverter for type ChangedFile
    /// </summary>
    public class ChangedFileJsonConverter : JsonConverter<ChangedFile>
    {
        /// <summary>
        /// The type to Deserialize into
        /// </summary>
        public override ChangedFile Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The loop compares against this depth to find the matching end token and the
            // top-level names.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Any other first token, such as a number or string, throws JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // All nine locals start unset; since none is required, an empty object {} yields a
            // ChangedFile with every property unset.
            Option<long?> additions = default;
            Option<long?> changes = default;
            Option<string?> contentsUrl = default;
            Option<long?> deletions = default;
            Option<string?> filename = default;
            Option<string?> htmlUrl = default;
            Option<string?> previousFilename = default;
            Option<string?> rawUrl = default;
            Option<string?> status = default;

            while (utf8JsonReader.Read())
            {
                // Ends the scan at the end token at the starting depth; nested end tokens are
                // deeper and do not stop it.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only names one level below the start count, so fields inside nested values are
                // ignored. Input that starts with an array has no such names and produces a
                // ChangedFile with nothing set.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Advances to the value token that the cases below read.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "additions":
                            // A JSON null becomes a set Option holding null, so the check after
                            // the loop can reject it. Any other token goes to GetInt64, which
                            // throws if it is not a number that fits in a long, such as 1.5.
                            additions = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "changes":
                            changes = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "contents_url":
                            // A JSON null string is also kept as a set Option holding null; a
                            // token that is not a string makes GetString throw.
                            contentsUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "deletions":
                            deletions = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "filename":
                            filename = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "html_url":
                            htmlUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "previous_filename":
                            previousFilename = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "raw_url":
                            rawUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "status":
                            status = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        // Unknown property names are ignored, and if their value is an object or
                        // array, the depth test above passes over its inner tokens. A repeated
                        // known name overwrites its earlier value.
                        default:
                            break;
                    }
                }
            }

            // Properties are optional but not nullable: {"additions":null} throws
            // ArgumentNullException here, while leaving out additions is accepted.
            if (additions.IsSet && additions.Value == null)
                throw new ArgumentNullException(nameof(additions), "Property is not nullable for class ChangedFile.");

            if (changes.IsSet && changes.Value == null)
                throw new ArgumentNullException(nameof(changes), "Property is not nullable for class ChangedFile.");

            if (contentsUrl.IsSet && contentsUrl.Value == null)
                throw new ArgumentNullException(nameof(contentsUrl), "Property is not nullable for class ChangedFile.");

            if (deletions.IsSet && deletions.Value == null)
                throw new ArgumentNullException(nameof(deletions), "Property is not nullable for class ChangedFile.");

            if (filename.IsSet && filename.Value == null)
                throw new ArgumentNullException(nameof(filename), "Property is not nullable for class ChangedFile.");

            if (htmlUrl.IsSet && htmlUrl.Value == null)
                throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class ChangedFile.");

            if (previousFilename.IsSet && previousFilename.Value == null)
                throw new ArgumentNullException(nameof(previousFilename), "Property is not nullable for class ChangedFile.");

            if (rawUrl.IsSet && rawUrl.Value == null)
                throw new ArgumentNullException(nameof(rawUrl), "Property is not nullable for class ChangedFile.");

            if (status.IsSet && status.Value == null)
                throw new ArgumentNullException(nameof(status), "Property is not nullable for class ChangedFile.");

            // The Options are passed on as read, so the model keeps which properties were present.
            return new ChangedFile(additions, changes, contentsUrl, deletions, filename, htmlUrl, previousFilename, rawUrl, status);
        }

        /// <summary>
        /// The JsonConverter for writing
        /// </summary>
        public override void Write(Utf8JsonWriter writer, ChangedFile changedFile, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties writes only name/value pairs and relies on the caller having opened
            // an object.
            WriteProperties(writer, changedFile, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Write the properties of type ChangedFile
        /// </summary>
        public void WriteProperties(Utf8JsonWriter writer, ChangedFile changedFile, JsonSerializerOptions jsonSerializerOptions)
        {
            // String members that are set but null are rejected before any property is written.
            if (changedFile.ContentsUrlOption.IsSet && changedFile.ContentsUrl == null)
                throw new ArgumentNullException(nameof(changedFile.ContentsUrl), "Property is required for class ChangedFile.");

            if (changedFile.FilenameOption.IsSet && changedFile.Filename == null)
                throw new ArgumentNullException(nameof(changedFile.Filename), "Property is required for class ChangedFile.");

            if (changedFile.HtmlUrlOption.IsSet && changedFile.HtmlUrl == null)
                throw new ArgumentNullException(nameof(changedFile.HtmlUrl), "Property is required for class ChangedFile.");

            if (changedFile.PreviousFilenameOption.IsSet && changedFile.PreviousFilename == null)
                throw new ArgumentNullException(nameof(changedFile.PreviousFilename), "Property is required for class ChangedFile.");

            if (changedFile.RawUrlOption.IsSet && changedFile.RawUrl == null)
                throw new ArgumentNullException(nameof(changedFile.RawUrl), "Property is required for class ChangedFile.");

            if (changedFile.StatusOption.IsSet && changedFile.Status == null)
                throw new ArgumentNullException(nameof(changedFile.Status), "Property is required for class ChangedFile.");

            // Numbers are written from the Option's own value. Property order is fixed, so input
            // {"status":"added","additions":3} is written as {"additions":3,"status":"added"}.
            if (changedFile.AdditionsOption.IsSet)
                writer.WriteNumber("additions", changedFile.AdditionsOption.Value.Value);

            if (changedFile.ChangesOption.IsSet)
                writer.WriteNumber("changes", changedFile.ChangesOption.Value.Value);

            // Each remaining string is written only when its Option is set, so properties absent
            // on read stay absent on write.
            if (changedFile.ContentsUrlOption.IsSet)
                            writer.WriteString("contents_url", changedFile.ContentsUrl);

            if (changedFile.DeletionsOption.IsSet)
                writer.WriteNumber("deletions", changedFile.DeletionsOption.Value.Value);

            if (changedFile.FilenameOption.IsSet)
                            writer.WriteString("filename", changedFile.Filename);

            if (changedFile.HtmlUrlOption.IsSet)
                            writer.WriteString("html_url", changedFile.HtmlUrl);

            if (changedFile.PreviousFilenameOption.IsSet)
                            writer.WriteString("previous_filename", changedFile.PreviousFilename);

            if (changedFile.RawUrlOption.IsSet)
                            writer.WriteString("raw_url", changedFile.RawUrl);

            if (changedFile.StatusOption.IsSet)
                            writer.WriteString("status", changedFile.Status);
        }
    }
}
