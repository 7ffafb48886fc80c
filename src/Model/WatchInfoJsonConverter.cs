/*
 * Converts WatchInfo to and from JSON: Read walks one object, records each known snake_case
 * property in an Option local, rejects properties given as JSON null and builds the instance,
 * while Write wraps WriteProperties in object braces. Unlike the string and boolean properties,
 * created_at and reason are handed to JsonSerializer with the caller's options when read. On
 * writing, created_at is formatted as text with the shared static CreatedAtFormat string.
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
    public class WatchInfoJsonConverter : JsonConverter<WatchInfo>
    {
        /// <summary>
        /// The format to use to serialize CreatedAt. 
        /// </summary>
        public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Deserializes json to <see cref="WatchInfo"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>       
        public override WatchInfo Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Saved so that only the matching close token ends the loop and only direct child
            // names are treated as properties.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // A scalar value here cannot be a WatchInfo, so JsonException is thrown before any
            // token is consumed.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each Option stays unset unless its property appears; an unset Option passed to the
            // constructor marks that property as absent from the input.
            Option<DateTime?> createdAt = default;
            Option<bool?> ignored = default;
            Option<object?> reason = default;
            Option<string?> repositoryUrl = default;
            Option<bool?> subscribed = default;
            Option<string?> url = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Names nested deeper than one level belong to inner values and are skipped; after
                // a match the reader is advanced onto the value.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "created_at":
                            // Parsing uses the serializer's DateTime handling and options, not
                            // CreatedAtFormat, so the read and written formats can differ if
                            // CreatedAtFormat is changed; a JSON null cannot become a DateTime and
                            // makes Deserialize throw JsonException.
                            createdAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions)); 
                            break;
                        case "ignored":
                            // A JSON null is kept as a set Option holding null so the check below
                            // can reject it; other non-boolean tokens make GetBoolean throw.
                            ignored = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "reason":
                            // Any JSON value is accepted: for a non-null value the serializer
                            // returns a JsonElement when the target is object, and for null it
                            // returns null, which the check after the loop rejects.
                            reason = new Option<object?>(JsonSerializer.Deserialize<object>(ref utf8JsonReader, jsonSerializerOptions)); 
                            break;
                        case "repository_url":
                            repositoryUrl = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "subscribed":
                            subscribed = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "url":
                            url = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        default:
                            break;
                    }
                }
            }

            // Each check throws ArgumentNullException only for a property that appeared with value
            // null; absent properties pass through unset.
            if (createdAt.IsSet && createdAt.Value == null)
                throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class WatchInfo.");

            if (ignored.IsSet && ignored.Value == null)
                throw new ArgumentNullException(nameof(ignored), "Property is not nullable for class WatchInfo.");

            if (reason.IsSet && reason.Value == null)
                throw new ArgumentNullException(nameof(reason), "Property is not nullable for class WatchInfo.");

            if (repositoryUrl.IsSet && repositoryUrl.Value == null)
                throw new ArgumentNullException(nameof(repositoryUrl), "Property is not nullable for class WatchInfo.");

            if (subscribed.IsSet && subscribed.Value == null)
                throw new ArgumentNullException(nameof(subscribed), "Property is not nullable for class WatchInfo.");

            if (url.IsSet && url.Value == null)
                throw new ArgumentNullException(nameof(url), "Property is not nullable for class WatchInfo.");

            return new WatchInfo(createdAt, ignored, reason, repositoryUrl, subscribed, url);
        }

        /// <summary>
        /// Serializes a <see cref="WatchInfo"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="watchInfo"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, WatchInfo watchInfo, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties writes members only, and the braces around it make a complete
            // object.
            WriteProperties(writer, watchInfo, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="WatchInfo"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="watchInfo"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, WatchInfo watchInfo, JsonSerializerOptions jsonSerializerOptions)
        {
            // Only the three reference-typed properties are checked for set-but-null, and all
            // three checks run before any member is written.
            if (watchInfo.ReasonOption.IsSet && watchInfo.Reason == null)
                throw new ArgumentNullException(nameof(watchInfo.Reason), "Property is required for class WatchInfo.");

            if (watchInfo.RepositoryUrlOption.IsSet && watchInfo.RepositoryUrl == null)
                throw new ArgumentNullException(nameof(watchInfo.RepositoryUrl), "Property is required for class WatchInfo.");

            if (watchInfo.UrlOption.IsSet && watchInfo.Url == null)
                throw new ArgumentNullException(nameof(watchInfo.Url), "Property is required for class WatchInfo.");

            // CreatedAtFormat is static, so changing it affects every WatchInfoJsonConverter. With
            // the default format, seconds get seven fractional digits, and K adds "Z" for a UTC
            // value, an offset for a local value and nothing for an unspecified kind; the
            // invariant culture keeps the text independent of the current culture.
            if (watchInfo.CreatedAtOption.IsSet)
                writer.WriteString("created_at", watchInfo.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (watchInfo.IgnoredOption.IsSet)
                writer.WriteBoolean("ignored", watchInfo.IgnoredOption.Value!.Value);

            if (watchInfo.ReasonOption.IsSet)
            {
                writer.WritePropertyName("reason");
                // Reason is written through the serializer with the caller's options, so its JSON
                // follows the runtime value it holds, such as a JsonElement read earlier.
                JsonSerializer.Serialize(writer, watchInfo.Reason, jsonSerializerOptions);
            }

            if (watchInfo.RepositoryUrlOption.IsSet)
                writer.WriteString("repository_url", watchInfo.RepositoryUrl);

            if (watchInfo.SubscribedOption.IsSet)
                writer.WriteBoolean("subscribed", watchInfo.SubscribedOption.Value!.Value);

            if (watchInfo.UrlOption.IsSet)
                writer.WriteString("url", watchInfo.Url);
        }
    }
}
