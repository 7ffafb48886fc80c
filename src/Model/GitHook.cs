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
/// GitHook represents a Git repository hook
/// </summary>
public partial class GitHook : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GitHook" /> class.
    /// </summary>
    /// <param name="content">content</param>
    /// <param name="isActive">isActive</param>
    /// <param name="name">name</param>
    [JsonConstructor]
    public GitHook(Client.Option<string> content = default, Client.Option<bool?> isActive = default, Client.Option<string> name = default)
    {
        ContentOption = content;
        IsActiveOption = isActive;
        NameOption = name;
    }

    /// <summary>
    /// Used to track the state of Content
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ContentOption { get; private set; }

    /// <summary>
    /// Gets or Sets Content
    /// </summary>
    [JsonPropertyName("content")]
    public string Content { get { return this.ContentOption; } set { this.ContentOption = new(value); } }

    /// <summary>
    /// Used to track the state of IsActive
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> IsActiveOption { get; private set; }

    /// <summary>
    /// Gets or Sets IsActive
    /// </summary>
    [JsonPropertyName("is_active")]
    public bool? IsActive { get { return this.IsActiveOption; } set { this.IsActiveOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class GitHook {\n");
        sb.Append("  Content: ").Append(Content).Append("\n");
        sb.Append("  IsActive: ").Append(IsActive).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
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
/// A Json converter for type <see cref="GitHook" />
/// </summary>
public class GitHookJsonConverter : JsonConverter<GitHook>
{
    /// <summary>
    /// Deserializes json to <see cref="GitHook" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GitHook Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> content = default;
        Client.Option<bool?> isActive = default;
        Client.Option<string> name = default;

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
                    case "content":
                        content = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "is_active":
                        isActive = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (content.IsSet && content.Value == null)
            throw new ArgumentNullException(nameof(content), "Property is not nullable for class GitHook.");

        if (isActive.IsSet && isActive.Value == null)
            throw new ArgumentNullException(nameof(isActive), "Property is not nullable for class GitHook.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class GitHook.");

        return new GitHook(content, isActive, name);
    }

    /// <summary>
    /// Serializes a <see cref="GitHook" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gitHook"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GitHook gitHook, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, gitHook, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GitHook" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gitHook"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GitHook gitHook, JsonSerializerOptions jsonSerializerOptions)
    {
        if (gitHook.ContentOption.IsSet && gitHook.Content == null)
            throw new ArgumentNullException(nameof(gitHook.Content), "Property is required for class GitHook.");

        if (gitHook.NameOption.IsSet && gitHook.Name == null)
            throw new ArgumentNullException(nameof(gitHook.Name), "Property is required for class GitHook.");

        if (gitHook.ContentOption.IsSet)
            writer.WriteString("content", gitHook.Content);

        if (gitHook.IsActiveOption.IsSet)
            writer.WriteBoolean("is_active", gitHook.IsActiveOption.Value!.Value);

        if (gitHook.NameOption.IsSet)
            writer.WriteString("name", gitHook.Name);
    }
}
