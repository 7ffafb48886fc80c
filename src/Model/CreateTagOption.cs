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
/// CreateTagOption options when creating a tag
/// </summary>
public partial class CreateTagOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateTagOption" /> class.
    /// </summary>
    /// <param name="tagName">tagName</param>
    /// <param name="message">message</param>
    /// <param name="target">target</param>
    [JsonConstructor]
    public CreateTagOption(string tagName, Client.Option<string> message = default, Client.Option<string> target = default)
    {
        TagName = tagName;
        MessageOption = message;
        TargetOption = target;
    }

    /// <summary>
    /// Gets or Sets TagName
    /// </summary>
    [JsonPropertyName("tag_name")]
    public string TagName { get; set; }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateTagOption {\n");
        sb.Append("  TagName: ").Append(TagName).Append("\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
        sb.Append("  Target: ").Append(Target).Append("\n");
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
/// A Json converter for type <see cref="CreateTagOption" />
/// </summary>
public class CreateTagOptionJsonConverter : JsonConverter<CreateTagOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateTagOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateTagOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> tagName = default;
        Client.Option<string> message = default;
        Client.Option<string> target = default;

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
                    case "tag_name":
                        tagName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "message":
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "target":
                        target = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (!tagName.IsSet)
            throw new ArgumentException("Property is required for class CreateTagOption.", nameof(tagName));

        if (tagName.IsSet && tagName.Value == null)
            throw new ArgumentNullException(nameof(tagName), "Property is not nullable for class CreateTagOption.");

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class CreateTagOption.");

        if (target.IsSet && target.Value == null)
            throw new ArgumentNullException(nameof(target), "Property is not nullable for class CreateTagOption.");

        return new CreateTagOption(tagName.Value!, message, target);
    }

    /// <summary>
    /// Serializes a <see cref="CreateTagOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createTagOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateTagOption createTagOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createTagOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateTagOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createTagOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateTagOption createTagOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createTagOption.TagName == null)
            throw new ArgumentNullException(nameof(createTagOption.TagName), "Property is required for class CreateTagOption.");

        if (createTagOption.MessageOption.IsSet && createTagOption.Message == null)
            throw new ArgumentNullException(nameof(createTagOption.Message), "Property is required for class CreateTagOption.");

        if (createTagOption.TargetOption.IsSet && createTagOption.Target == null)
            throw new ArgumentNullException(nameof(createTagOption.Target), "Property is required for class CreateTagOption.");

        writer.WriteString("tag_name", createTagOption.TagName);

        if (createTagOption.MessageOption.IsSet)
            writer.WriteString("message", createTagOption.Message);

        if (createTagOption.TargetOption.IsSet)
            writer.WriteString("target", createTagOption.Target);
    }
}
