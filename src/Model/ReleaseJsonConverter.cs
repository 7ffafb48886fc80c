/*
 * Converts a Release to and from a JSON object whose snake_case keys map to its sixteen
 * properties, while tracking which keys were present. Read walks the reader token by token and
 * captures each recognised top-level key into an Option local. It then rejects keys given an
 * explicit null and passes all the Options to the Release constructor, so absent keys stay unset.
 * Write opens an object and delegates to WriteProperties, which emits only the properties whose
 * Option is set, in a fixed order. The two static date formats are shared by every instance and
 * affect writing only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;


namespace Mivaza.Net.Model
{
    /// <summary>
    /// A JsonConverter for type Release
    /// </summary>
    public class ReleaseJsonConverter : JsonConverter<Release>
    {
        /// <summary>
        /// The format to use to serialize CreatedAt
        /// </summary>
        public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// The format to use to serialize PublishedAt
        /// </summary>
        public static string PublishedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Returns a Release from the Json object
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override Release Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token. The loop stops at the closing token at this same depth,
            // and only property names one level deeper count as Release keys. For a top-level
            // object this is 0, its keys sit at depth 1, and keys inside nested values such as
            // author sit at depth 2 or deeper and are skipped.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The reader must be on the value's opening token; any other token raises
            // JsonException here.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // Remembered so the loop knows whether to end on EndObject or EndArray. An array start
            // is accepted and scanned the same way, but an array holds no property names at depth
            // currentDepth + 1, so it yields a Release with nothing set.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local stays at default and is replaced only when its key is read, so the IsSet
            // tests below can tell an absent key from one that was present.
            Option<List<Attachment>?> assets = default;
            Option<User?> author = default;
            Option<string?> body = default;
            Option<DateTime?> createdAt = default;
            Option<bool?> draft = default;
            Option<string?> htmlUrl = default;
            Option<long?> id = default;
            Option<string?> name = default;
            Option<bool?> prerelease = default;
            Option<DateTime?> publishedAt = default;
            Option<string?> tagName = default;
            Option<string?> tarballUrl = default;
            Option<string?> targetCommitish = default;
            Option<string?> uploadUrl = default;
            Option<string?> url = default;
            Option<string?> zipballUrl = default;

            // Each Read advances one token. Tokens of unknown keys, and of nested values not
            // handed to the serializer, are walked past by later iterations.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // A property name one level deeper than the start belongs to this object, not to a
                // nested one.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves onto the key's value so the cases below read the value token itself.
                    utf8JsonReader.Read();

                    // Matching is case-sensitive and ordinal. A key that appears twice is read
                    // twice, and the later value wins.
                    switch (propertyName)
                    {
                        case "assets":
                            // The serializer consumes the whole array and leaves the reader on its
                            // closing token, so the loop carries on after it. Elements are built
                            // by whatever converters the options supply.
                            assets = new Option<List<Attachment>?>(JsonSerializer.Deserialize<List<Attachment>?>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "author":
                            author = new Option<User?>(JsonSerializer.Deserialize<User?>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "body":
                            // GetString returns null for a JSON null, which the checks below turn
                            // into ArgumentNullException. It throws InvalidOperationException for
                            // a number, boolean, object or array.
                            body = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "created_at":
                            // Deserialized as a non-nullable DateTime, so a JSON null fails inside
                            // the serializer with JsonException instead of reaching the null
                            // check. The text is parsed by the serializer's own date handling, not
                            // by CreatedAtFormat.
                            createdAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "draft":
                            // An explicit null is kept as a set Option holding null so the later
                            // check can reject it. Any other non-boolean token makes GetBoolean
                            // throw InvalidOperationException.
                            draft = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "html_url":
                            htmlUrl = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "id":
                            // GetInt64 throws FormatException for a number with a fraction or
                            // outside the long range, e.g. 1.5 or 9223372036854775808.
                            id = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "name":
                            name = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "prerelease":
                            prerelease = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "published_at":
                            publishedAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "tag_name":
                            tagName = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "tarball_url":
                            tarballUrl = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "target_commitish":
                            targetCommitish = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "upload_url":
                            uploadUrl = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "url":
                            url = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "zipball_url":
                            zipballUrl = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        // Unrecognised keys are ignored, and the loop passes over their value
                        // tokens.
                        default:
                            break;
                    }
                }
            }

            // Each check rejects a key that was present but null, while absent keys pass and stay
            // unset. For example, {"id": null} throws ArgumentNullException at the id check, but
            // {} returns a Release with no property set.
            if (assets.IsSet && assets.Value == null)
                throw new ArgumentNullException(nameof(assets), "Property is not nullable for class Release.");

            if (author.IsSet && author.Value == null)
                throw new ArgumentNullException(nameof(author), "Property is not nullable for class Release.");

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body), "Property is not nullable for class Release.");

            if (createdAt.IsSet && createdAt.Value == null)
                throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class Release.");

            if (draft.IsSet && draft.Value == null)
                throw new ArgumentNullException(nameof(draft), "Property is not nullable for class Release.");

            if (htmlUrl.IsSet && htmlUrl.Value == null)
                throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class Release.");

            if (id.IsSet && id.Value == null)
                throw new ArgumentNullException(nameof(id), "Property is not nullable for class Release.");

            if (name.IsSet && name.Value == null)
                throw new ArgumentNullException(nameof(name), "Property is not nullable for class Release.");

            if (prerelease.IsSet && prerelease.Value == null)
                throw new ArgumentNullException(nameof(prerelease), "Property is not nullable for class Release.");

            if (publishedAt.IsSet && publishedAt.Value == null)
                throw new ArgumentNullException(nameof(publishedAt), "Property is not nullable for class Release.");

            if (tagName.IsSet && tagName.Value == null)
                throw new ArgumentNullException(nameof(tagName), "Property is not nullable for class Release.");

            if (tarballUrl.IsSet && tarballUrl.Value == null)
                throw new ArgumentNullException(nameof(tarballUrl), "Property is not nullable for class Release.");

            if (targetCommitish.IsSet && targetCommitish.Value == null)
                throw new ArgumentNullException(nameof(targetCommitish), "Property is not nullable for class Release.");

            if (uploadUrl.IsSet && uploadUrl.Value == null)
                throw new ArgumentNullException(nameof(uploadUrl), "Property is not nullable for class Release.");

            if (url.IsSet && url.Value == null)
                throw new ArgumentNullException(nameof(url), "Property is not nullable for class Release.");

            if (zipballUrl.IsSet && zipballUrl.Value == null)
                throw new ArgumentNullException(nameof(zipballUrl), "Property is not nullable for class Release.");

            // The Options are passed through unchanged, so the Release records which keys the JSON
            // contained.
            return new Release(assets, author, body, createdAt, draft, htmlUrl, id, name, prerelease, publishedAt, tagName, tarballUrl, targetCommitish, uploadUrl, url, zipballUrl);
        }

        /// <summary>
        /// Serializes a Release
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="release"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, Release release, JsonSerializerOptions jsonSerializerOptions)
        {
            // The object is opened here so that WriteProperties can also add the same keys to an
            // object a caller has already opened.
            writer.WriteStartObject();

            WriteProperties(writer, release, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a Release
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="release"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, Release release, JsonSerializerOptions jsonSerializerOptions)
        {
            // Reference-typed properties are checked up front, so a set-but-null value throws
            // before this method writes any key. The value-typed ones are not checked here; for
            // them, a set Option holding null surfaces as InvalidOperationException when its
            // nullable value is unwrapped below.
            if (release.AssetsOption.IsSet && release.Assets == null)
                throw new ArgumentNullException(nameof(release.Assets), "Property is required for class Release.");

            if (release.AuthorOption.IsSet && release.Author == null)
                throw new ArgumentNullException(nameof(release.Author), "Property is required for class Release.");

            if (release.BodyOption.IsSet && release.Body == null)
                throw new ArgumentNullException(nameof(release.Body), "Property is required for class Release.");

            if (release.HtmlUrlOption.IsSet && release.HtmlUrl == null)
                throw new ArgumentNullException(nameof(release.HtmlUrl), "Property is required for class Release.");

            if (release.NameOption.IsSet && release.Name == null)
                throw new ArgumentNullException(nameof(release.Name), "Property is required for class Release.");

            if (release.TagNameOption.IsSet && release.TagName == null)
                throw new ArgumentNullException(nameof(release.TagName), "Property is required for class Release.");

            if (release.TarballUrlOption.IsSet && release.TarballUrl == null)
                throw new ArgumentNullException(nameof(release.TarballUrl), "Property is required for class Release.");

            if (release.TargetCommitishOption.IsSet && release.TargetCommitish == null)
                throw new ArgumentNullException(nameof(release.TargetCommitish), "Property is required for class Release.");

            if (release.UploadUrlOption.IsSet && release.UploadUrl == null)
                throw new ArgumentNullException(nameof(release.UploadUrl), "Property is required for class Release.");

            if (release.UrlOption.IsSet && release.Url == null)
                throw new ArgumentNullException(nameof(release.Url), "Property is required for class Release.");

            if (release.ZipballUrlOption.IsSet && release.ZipballUrl == null)
                throw new ArgumentNullException(nameof(release.ZipballUrl), "Property is required for class Release.");

            // Keys are written in a fixed alphabetical order and only when their Option is set, so
            // an unset property is omitted rather than written as null.
            if (release.AssetsOption.IsSet)
            {
                writer.WritePropertyName("assets");
                // Nested values go back through the serializer, so any converters in the options
                // for attachments and users apply.
                JsonSerializer.Serialize(writer, release.Assets, jsonSerializerOptions);
            }
            if (release.AuthorOption.IsSet)
            {
                writer.WritePropertyName("author");
                JsonSerializer.Serialize(writer, release.Author, jsonSerializerOptions);
            }
            if (release.BodyOption.IsSet)
                writer.WriteString("body", release.Body);

            if (release.CreatedAtOption.IsSet)
                writer.WriteString("created_at", release.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (release.DraftOption.IsSet)
                writer.WriteBoolean("draft", release.DraftOption.Value.Value);

            if (release.HtmlUrlOption.IsSet)
                writer.WriteString("html_url", release.HtmlUrl);

            if (release.IdOption.IsSet)
                writer.WriteNumber("id", release.IdOption.Value.Value);

            if (release.NameOption.IsSet)
                writer.WriteString("name", release.Name);

            if (release.PrereleaseOption.IsSet)
                writer.WriteBoolean("prerelease", release.PrereleaseOption.Value.Value);

            if (release.PublishedAtOption.IsSet)
                writer.WriteString("published_at", release.PublishedAtOption.Value!.Value.ToString(PublishedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (release.TagNameOption.IsSet)
                writer.WriteString("tag_name", release.TagName);

            if (release.TarballUrlOption.IsSet)
                writer.WriteString("tarball_url", release.TarballUrl);

            if (release.TargetCommitishOption.IsSet)
                writer.WriteString("target_commitish", release.TargetCommitish);

            if (release.UploadUrlOption.IsSet)
                writer.WriteString("upload_url", release.UploadUrl);

            if (release.UrlOption.IsSet)
                writer.WriteString("url", release.Url);

            // This is the last key. The closing brace comes from Write, or from the caller when
            // WriteProperties is used on its own.
            if (release.ZipballUrlOption.IsSet)
                writer.WriteString("zipball_url", release.ZipballUrl);
        }
    }
}
