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
/// GitignoreTemplateInfo name and text of a gitignore template
/// </summary>
public partial class GitignoreTemplateInfo : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GitignoreTemplateInfo" /> class.
    /// </summary>
    /// <param name="body">body</param>
    /// <param name="name">name</param>
    [JsonConstructor]
    public GitignoreTemplateInfo(Client.Option<string> body = default, Client.Option<string> name = default)
    {
        BodyOption = body;
        NameOption = name;
    }

    /// <summary>
    /// Used to track the state of Body
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BodyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Body
    /// </summary>
    [JsonPropertyName("body")]
    public string Body { get { return this.BodyOption; } set { this.BodyOption = new(value); } }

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
        sb.Append("class GitignoreTemplateInfo {\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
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
/// A Json converter for type <see cref="GitignoreTemplateInfo" />
/// </summary>
public class GitignoreTemplateInfoJsonConverter : JsonConverter<GitignoreTemplateInfo>
{
    /// <summary>
    /// Deserializes json to <see cref="GitignoreTemplateInfo" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GitignoreTemplateInfo Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> body = default;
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
                    case "body":
                        body = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class GitignoreTemplateInfo.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class GitignoreTemplateInfo.");

        return new GitignoreTemplateInfo(body, name);
    }

    /// <summary>
    /// Serializes a <see cref="GitignoreTemplateInfo" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gitignoreTemplateInfo"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GitignoreTemplateInfo gitignoreTemplateInfo, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, gitignoreTemplateInfo, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GitignoreTemplateInfo" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gitignoreTemplateInfo"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GitignoreTemplateInfo gitignoreTemplateInfo, JsonSerializerOptions jsonSerializerOptions)
    {
        if (gitignoreTemplateInfo.BodyOption.IsSet && gitignoreTemplateInfo.Body == null)
            throw new ArgumentNullException(nameof(gitignoreTemplateInfo.Body), "Property is required for class GitignoreTemplateInfo.");

        if (gitignoreTemplateInfo.NameOption.IsSet && gitignoreTemplateInfo.Name == null)
            throw new ArgumentNullException(nameof(gitignoreTemplateInfo.Name), "Property is required for class GitignoreTemplateInfo.");

        if (gitignoreTemplateInfo.BodyOption.IsSet)
            writer.WriteString("body", gitignoreTemplateInfo.Body);

        if (gitignoreTemplateInfo.NameOption.IsSet)
            writer.WriteString("name", gitignoreTemplateInfo.Name);
    }
}
