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
/// Tag represents a repository tag
/// </summary>
public partial class Tag : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Tag" /> class.
    /// </summary>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="message">message</param>
    /// <param name="commit">commit</param>
    /// <param name="tarballUrl">tarballUrl</param>
    /// <param name="zipballUrl">zipballUrl</param>
    [JsonConstructor]
    public Tag(Client.Option<string> id = default, Client.Option<string> name = default, Client.Option<string> message = default, Client.Option<CommitMeta> commit = default, Client.Option<string> tarballUrl = default, Client.Option<string> zipballUrl = default)
    {
        IdOption = id;
        NameOption = name;
        MessageOption = message;
        CommitOption = commit;
        TarballUrlOption = tarballUrl;
        ZipballUrlOption = zipballUrl;
    }

    /// <summary>
    /// Used to track the state of Id
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> IdOption { get; private set; }

    /// <summary>
    /// Gets or Sets Id
    /// </summary>
    [JsonPropertyName("id")]
    public string Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

    /// <summary>
    /// Used to track the state of Name
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> NameOption { get; private set; }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get { return this.NameOption; } set { this.NameOption = new(value); } }

    /// <summary>
    /// Used to track the state of Message
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> MessageOption { get; private set; }

    /// <summary>
    /// Gets or Sets Message
    /// </summary>
    [JsonPropertyName("message")]
    public string Message { get { return this.MessageOption; } set { this.MessageOption = new(value); } }

    /// <summary>
    /// Used to track the state of Commit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<CommitMeta> CommitOption { get; private set; }

    /// <summary>
    /// Gets or Sets Commit
    /// </summary>
    [JsonPropertyName("commit")]
    public CommitMeta Commit { get { return this.CommitOption; } set { this.CommitOption = new(value); } }

    /// <summary>
    /// Used to track the state of TarballUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TarballUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets TarballUrl
    /// </summary>
    [JsonPropertyName("tarball_url")]
    public string TarballUrl { get { return this.TarballUrlOption; } set { this.TarballUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of ZipballUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ZipballUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets ZipballUrl
    /// </summary>
    [JsonPropertyName("zipball_url")]
    public string ZipballUrl { get { return this.ZipballUrlOption; } set { this.ZipballUrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Tag {\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
        sb.Append("  Commit: ").Append(Commit).Append("\n");
        sb.Append("  TarballUrl: ").Append(TarballUrl).Append("\n");
        sb.Append("  ZipballUrl: ").Append(ZipballUrl).Append("\n");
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
/// A Json converter for type <see cref="Tag" />
/// </summary>
public class TagJsonConverter : JsonConverter<Tag>
{
    /// <summary>
    /// Deserializes json to <see cref="Tag" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Tag Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> id = default;
        Client.Option<string> name = default;
        Client.Option<string> message = default;
        Client.Option<CommitMeta> commit = default;
        Client.Option<string> tarballUrl = default;
        Client.Option<string> zipballUrl = default;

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
                    case "id":
                        id = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "message":
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "commit":
                        commit = new Client.Option<CommitMeta>(JsonSerializer.Deserialize<CommitMeta>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "tarball_url":
                        tarballUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "zipball_url":
                        zipballUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Tag.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class Tag.");

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class Tag.");

        if (commit.IsSet && commit.Value == null)
            throw new ArgumentNullException(nameof(commit), "Property is not nullable for class Tag.");

        if (tarballUrl.IsSet && tarballUrl.Value == null)
            throw new ArgumentNullException(nameof(tarballUrl), "Property is not nullable for class Tag.");

        if (zipballUrl.IsSet && zipballUrl.Value == null)
            throw new ArgumentNullException(nameof(zipballUrl), "Property is not nullable for class Tag.");

        return new Tag(id, name, message, commit, tarballUrl, zipballUrl);
    }

    /// <summary>
    /// Serializes a <see cref="Tag" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="tag"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Tag tag, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, tag, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Tag" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="tag"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Tag tag, JsonSerializerOptions jsonSerializerOptions)
    {
        if (tag.IdOption.IsSet && tag.Id == null)
            throw new ArgumentNullException(nameof(tag.Id), "Property is required for class Tag.");

        if (tag.NameOption.IsSet && tag.Name == null)
            throw new ArgumentNullException(nameof(tag.Name), "Property is required for class Tag.");

        if (tag.MessageOption.IsSet && tag.Message == null)
            throw new ArgumentNullException(nameof(tag.Message), "Property is required for class Tag.");

        if (tag.CommitOption.IsSet && tag.Commit == null)
            throw new ArgumentNullException(nameof(tag.Commit), "Property is required for class Tag.");

        if (tag.TarballUrlOption.IsSet && tag.TarballUrl == null)
            throw new ArgumentNullException(nameof(tag.TarballUrl), "Property is required for class Tag.");

        if (tag.ZipballUrlOption.IsSet && tag.ZipballUrl == null)
            throw new ArgumentNullException(nameof(tag.ZipballUrl), "Property is required for class Tag.");

        if (tag.IdOption.IsSet)
            writer.WriteString("id", tag.Id);

        if (tag.NameOption.IsSet)
            writer.WriteString("name", tag.Name);

        if (tag.MessageOption.IsSet)
            writer.WriteString("message", tag.Message);

        if (tag.CommitOption.IsSet)
        {
            writer.WritePropertyName("commit");
            JsonSerializer.Serialize(writer, tag.Commit, jsonSerializerOptions);
        }

        if (tag.TarballUrlOption.IsSet)
            writer.WriteString("tarball_url", tag.TarballUrl);

        if (tag.ZipballUrlOption.IsSet)
            writer.WriteString("zipball_url", tag.ZipballUrl);
    }
}
