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
/// GitEntry represents a git tree entry
/// </summary>
public partial class GitEntry : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GitEntry" /> class.
    /// </summary>
    /// <param name="mode">mode</param>
    /// <param name="path">path</param>
    /// <param name="sha">sha</param>
    /// <param name="size">size</param>
    /// <param name="type">type</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public GitEntry(Client.Option<string> mode = default, Client.Option<string> path = default, Client.Option<string> sha = default, Client.Option<long?> size = default, Client.Option<string> type = default, Client.Option<string> url = default)
    {
        ModeOption = mode;
        PathOption = path;
        ShaOption = sha;
        SizeOption = size;
        TypeOption = type;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of Mode
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ModeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Mode
    /// </summary>
    [JsonPropertyName("mode")]
    public string Mode { get { return this.ModeOption; } set { this.ModeOption = new(value); } }

    /// <summary>
    /// Used to track the state of Path
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> PathOption { get; private set; }

    /// <summary>
    /// Gets or Sets Path
    /// </summary>
    [JsonPropertyName("path")]
    public string Path { get { return this.PathOption; } set { this.PathOption = new(value); } }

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
    /// Used to track the state of Size
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> SizeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Size
    /// </summary>
    [JsonPropertyName("size")]
    public long? Size { get { return this.SizeOption; } set { this.SizeOption = new(value); } }

    /// <summary>
    /// Used to track the state of Type
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TypeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Type
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get { return this.TypeOption; } set { this.TypeOption = new(value); } }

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
        sb.Append("class GitEntry {\n");
        sb.Append("  Mode: ").Append(Mode).Append("\n");
        sb.Append("  Path: ").Append(Path).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  Size: ").Append(Size).Append("\n");
        sb.Append("  Type: ").Append(Type).Append("\n");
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
/// A Json converter for type <see cref="GitEntry" />
/// </summary>
public class GitEntryJsonConverter : JsonConverter<GitEntry>
{
    /// <summary>
    /// Deserializes json to <see cref="GitEntry" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GitEntry Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> mode = default;
        Client.Option<string> path = default;
        Client.Option<string> sha = default;
        Client.Option<long?> size = default;
        Client.Option<string> type = default;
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
                    case "mode":
                        mode = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "path":
                        path = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "sha":
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "size":
                        size = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "type":
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (mode.IsSet && mode.Value == null)
            throw new ArgumentNullException(nameof(mode), "Property is not nullable for class GitEntry.");

        if (path.IsSet && path.Value == null)
            throw new ArgumentNullException(nameof(path), "Property is not nullable for class GitEntry.");

        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class GitEntry.");

        if (size.IsSet && size.Value == null)
            throw new ArgumentNullException(nameof(size), "Property is not nullable for class GitEntry.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class GitEntry.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class GitEntry.");

        return new GitEntry(mode, path, sha, size, type, url);
    }

    /// <summary>
    /// Serializes a <see cref="GitEntry" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gitEntry"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GitEntry gitEntry, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, gitEntry, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GitEntry" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gitEntry"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GitEntry gitEntry, JsonSerializerOptions jsonSerializerOptions)
    {
        if (gitEntry.ModeOption.IsSet && gitEntry.Mode == null)
            throw new ArgumentNullException(nameof(gitEntry.Mode), "Property is required for class GitEntry.");

        if (gitEntry.PathOption.IsSet && gitEntry.Path == null)
            throw new ArgumentNullException(nameof(gitEntry.Path), "Property is required for class GitEntry.");

        if (gitEntry.ShaOption.IsSet && gitEntry.Sha == null)
            throw new ArgumentNullException(nameof(gitEntry.Sha), "Property is required for class GitEntry.");

        if (gitEntry.TypeOption.IsSet && gitEntry.Type == null)
            throw new ArgumentNullException(nameof(gitEntry.Type), "Property is required for class GitEntry.");

        if (gitEntry.UrlOption.IsSet && gitEntry.Url == null)
            throw new ArgumentNullException(nameof(gitEntry.Url), "Property is required for class GitEntry.");

        if (gitEntry.ModeOption.IsSet)
            writer.WriteString("mode", gitEntry.Mode);

        if (gitEntry.PathOption.IsSet)
            writer.WriteString("path", gitEntry.Path);

        if (gitEntry.ShaOption.IsSet)
            writer.WriteString("sha", gitEntry.Sha);

        if (gitEntry.SizeOption.IsSet)
            writer.WriteNumber("size", gitEntry.SizeOption.Value!.Value);

        if (gitEntry.TypeOption.IsSet)
            writer.WriteString("type", gitEntry.Type);

        if (gitEntry.UrlOption.IsSet)
            writer.WriteString("url", gitEntry.Url);
    }
}
