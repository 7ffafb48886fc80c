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
/// APIError is error format response
/// </summary>
public partial class APIError : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="APIError" /> class.
    /// </summary>
    /// <param name="message">message</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public APIError(Client.Option<string> message = default, Client.Option<string> url = default)
    {
        MessageOption = message;
        UrlOption = url;
    }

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
        sb.Append("class APIError {\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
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
/// A Json converter for type <see cref="APIError" />
/// </summary>
public class APIErrorJsonConverter : JsonConverter<APIError>
{
    /// <summary>
    /// Deserializes json to <see cref="APIError" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override APIError Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> message = default;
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
                    case "message":
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class APIError.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class APIError.");

        return new APIError(message, url);
    }

    /// <summary>
    /// Serializes a <see cref="APIError" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="aPIError"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, APIError aPIError, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, aPIError, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="APIError" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="aPIError"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, APIError aPIError, JsonSerializerOptions jsonSerializerOptions)
    {
        if (aPIError.MessageOption.IsSet && aPIError.Message == null)
            throw new ArgumentNullException(nameof(aPIError.Message), "Property is required for class APIError.");

        if (aPIError.UrlOption.IsSet && aPIError.Url == null)
            throw new ArgumentNullException(nameof(aPIError.Url), "Property is required for class APIError.");

        if (aPIError.MessageOption.IsSet)
            writer.WriteString("message", aPIError.Message);

        if (aPIError.UrlOption.IsSet)
            writer.WriteString("url", aPIError.Url);
    }
}
