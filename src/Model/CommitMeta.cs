#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// CommitMeta contains meta information of a commit in terms of API
/// </summary>
public partial class CommitMeta : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CommitMeta" /> class.
    /// </summary>
    /// <param name="created">created</param>
    /// <param name="sha">sha</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public CommitMeta(Client.Option<DateTime?> created = default, Client.Option<string> sha = default, Client.Option<string> url = default)
    {
        CreatedOption = created;
        ShaOption = sha;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of Created
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Created
    /// </summary>
    [JsonPropertyName("created")]
    public DateTime? Created { get { return this.CreatedOption; } set { this.CreatedOption = new(value); } }

    /// <summary>
    /// Used to track the state of Sha
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ShaOption { get; private set; }

    /// <summary>
    /// Gets or Sets Sha
    /// </summary>
    [JsonPropertyName("sha")]
    public string Sha { get { return this.ShaOption; } set { this.ShaOption = new(value); } }

    /// <summary>
    /// Used to track the state of Url
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets Url
    /// </summary>
    [JsonPropertyName("url")]
    public string Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CommitMeta {\n");
        sb.Append("  Created: ").Append(Created).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }

    /// <summary>
    /// To validate all properties of the instance
    /// </summary>
    /// <param name="validationContext">Validation context</param>
    /// <returns>Validation Result</returns>
    IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CommitMeta" />
/// </summary>
public class CommitMetaJsonConverter : JsonConverter<CommitMeta>
{
    /// <summary>
    /// The format to use to serialize Created
    /// </summary>
    public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="CommitMeta" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CommitMeta Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<DateTime?> created = default;
        Client.Option<string> sha = default;
        Client.Option<string> url = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "created":
                        created = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "sha":
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (created.IsSet && created.Value == null)
            throw new ArgumentNullException(nameof(created), "Property is not nullable for class CommitMeta.");

        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class CommitMeta.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class CommitMeta.");

        return new CommitMeta(created, sha, url);
    }

    /// <summary>
    /// Serializes a <see cref="CommitMeta" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitMeta"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CommitMeta commitMeta, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, commitMeta, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CommitMeta" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitMeta"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CommitMeta commitMeta, JsonSerializerOptions jsonSerializerOptions)
    {
        if (commitMeta.ShaOption.IsSet && commitMeta.Sha == null)
            throw new ArgumentNullException(nameof(commitMeta.Sha), "Property is required for class CommitMeta.");

        if (commitMeta.UrlOption.IsSet && commitMeta.Url == null)
            throw new ArgumentNullException(nameof(commitMeta.Url), "Property is required for class CommitMeta.");

        if (commitMeta.CreatedOption.IsSet)
            writer.WriteString("created", commitMeta.CreatedOption.Value!.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (commitMeta.ShaOption.IsSet)
            writer.WriteString("sha", commitMeta.Sha);

        if (commitMeta.UrlOption.IsSet)
            writer.WriteString("url", commitMeta.Url);
    }
}
