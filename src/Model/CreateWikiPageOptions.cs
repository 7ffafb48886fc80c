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
/// CreateWikiPageOptions form for creating or editing a wiki page
/// </summary>
public partial class CreateWikiPageOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateWikiPageOptions" /> class.
    /// </summary>
    /// <param name="contentBase64">contentBase64</param>
    /// <param name="message">message</param>
    /// <param name="title">title</param>
    [JsonConstructor]
    public CreateWikiPageOptions(Client.Option<string> contentBase64 = default, Client.Option<string> message = default, Client.Option<string> title = default)
    {
        ContentBase64Option = contentBase64;
        MessageOption = message;
        TitleOption = title;
    }

    /// <summary>
    /// Used to track the state of ContentBase64
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ContentBase64Option { get; private set; }

    /// <summary>
    /// Gets or Sets ContentBase64
    /// </summary>
    [JsonPropertyName("content_base64")]
    public string ContentBase64 { get { return this.ContentBase64Option; } set { this.ContentBase64Option = new(value); } }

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
    /// Used to track the state of Title
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TitleOption { get; private set; }

    /// <summary>
    /// Gets or Sets Title
    /// </summary>
    [JsonPropertyName("title")]
    public string Title { get { return this.TitleOption; } set { this.TitleOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateWikiPageOptions {\n");
        sb.Append("  ContentBase64: ").Append(ContentBase64).Append("\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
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
/// A Json converter for type <see cref="CreateWikiPageOptions" />
/// </summary>
public class CreateWikiPageOptionsJsonConverter : JsonConverter<CreateWikiPageOptions>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateWikiPageOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateWikiPageOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> contentBase64 = default;
        Client.Option<string> message = default;
        Client.Option<string> title = default;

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
                    case "content_base64":
                        contentBase64 = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "message":
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (contentBase64.IsSet && contentBase64.Value == null)
            throw new ArgumentNullException(nameof(contentBase64), "Property is not nullable for class CreateWikiPageOptions.");

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class CreateWikiPageOptions.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class CreateWikiPageOptions.");

        return new CreateWikiPageOptions(contentBase64, message, title);
    }

    /// <summary>
    /// Serializes a <see cref="CreateWikiPageOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createWikiPageOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateWikiPageOptions createWikiPageOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createWikiPageOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateWikiPageOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createWikiPageOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateWikiPageOptions createWikiPageOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createWikiPageOptions.ContentBase64Option.IsSet && createWikiPageOptions.ContentBase64 == null)
            throw new ArgumentNullException(nameof(createWikiPageOptions.ContentBase64), "Property is required for class CreateWikiPageOptions.");

        if (createWikiPageOptions.MessageOption.IsSet && createWikiPageOptions.Message == null)
            throw new ArgumentNullException(nameof(createWikiPageOptions.Message), "Property is required for class CreateWikiPageOptions.");

        if (createWikiPageOptions.TitleOption.IsSet && createWikiPageOptions.Title == null)
            throw new ArgumentNullException(nameof(createWikiPageOptions.Title), "Property is required for class CreateWikiPageOptions.");

        if (createWikiPageOptions.ContentBase64Option.IsSet)
            writer.WriteString("content_base64", createWikiPageOptions.ContentBase64);

        if (createWikiPageOptions.MessageOption.IsSet)
            writer.WriteString("message", createWikiPageOptions.Message);

        if (createWikiPageOptions.TitleOption.IsSet)
            writer.WriteString("title", createWikiPageOptions.Title);
    }
}
