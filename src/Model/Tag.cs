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
    /// <param name="tagName">tagName</param>
    /// <param name="message">message</param>
    /// <param name="target">target</param>
    /// <param name="commit">commit</param>
    [JsonConstructor]
    public Tag(Client.Option<string> id = default, Client.Option<string> tagName = default, Client.Option<string> message = default, Client.Option<string> target = default, Client.Option<CommitMeta> commit = default)
    {
        IdOption = id;
        TagNameOption = tagName;
        MessageOption = message;
        TargetOption = target;
        CommitOption = commit;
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
    /// Used to track the state of TagName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TagNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets TagName
    /// </summary>
    [JsonPropertyName("tag_name")]
    public string TagName { get { return this.TagNameOption; } set { this.TagNameOption = new(value); } }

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
    /// Used to track the state of Target
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TargetOption { get; private set; }

    /// <summary>
    /// Gets or Sets Target
    /// </summary>
    [JsonPropertyName("target")]
    public string Target { get { return this.TargetOption; } set { this.TargetOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Tag {\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  TagName: ").Append(TagName).Append("\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
        sb.Append("  Target: ").Append(Target).Append("\n");
        sb.Append("  Commit: ").Append(Commit).Append("\n");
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
        Client.Option<string> tagName = default;
        Client.Option<string> message = default;
        Client.Option<string> target = default;
        Client.Option<CommitMeta> commit = default;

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
                    case "tag_name":
                        tagName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "message":
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "target":
                        target = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "commit":
                        commit = new Client.Option<CommitMeta>(JsonSerializer.Deserialize<CommitMeta>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Tag.");

        if (tagName.IsSet && tagName.Value == null)
            throw new ArgumentNullException(nameof(tagName), "Property is not nullable for class Tag.");

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class Tag.");

        if (target.IsSet && target.Value == null)
            throw new ArgumentNullException(nameof(target), "Property is not nullable for class Tag.");

        if (commit.IsSet && commit.Value == null)
            throw new ArgumentNullException(nameof(commit), "Property is not nullable for class Tag.");

        return new Tag(id, tagName, message, target, commit);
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

        if (tag.TagNameOption.IsSet && tag.TagName == null)
            throw new ArgumentNullException(nameof(tag.TagName), "Property is required for class Tag.");

        if (tag.MessageOption.IsSet && tag.Message == null)
            throw new ArgumentNullException(nameof(tag.Message), "Property is required for class Tag.");

        if (tag.TargetOption.IsSet && tag.Target == null)
            throw new ArgumentNullException(nameof(tag.Target), "Property is required for class Tag.");

        if (tag.CommitOption.IsSet && tag.Commit == null)
            throw new ArgumentNullException(nameof(tag.Commit), "Property is required for class Tag.");

        if (tag.IdOption.IsSet)
            writer.WriteString("id", tag.Id);

        if (tag.TagNameOption.IsSet)
            writer.WriteString("tag_name", tag.TagName);

        if (tag.MessageOption.IsSet)
            writer.WriteString("message", tag.Message);

        if (tag.TargetOption.IsSet)
            writer.WriteString("target", tag.Target);

        if (tag.CommitOption.IsSet)
        {
            writer.WritePropertyName("commit");
            JsonSerializer.Serialize(writer, tag.Commit, jsonSerializerOptions);
        }
    }
}
