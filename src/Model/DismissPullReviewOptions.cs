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
/// DismissPullReviewOptions are options to dismiss a pull review
/// </summary>
public partial class DismissPullReviewOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DismissPullReviewOptions" /> class.
    /// </summary>
    /// <param name="message">message</param>
    [JsonConstructor]
    public DismissPullReviewOptions(Client.Option<string> message = default)
    {
        MessageOption = message;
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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class DismissPullReviewOptions {\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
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
/// A Json converter for type <see cref="DismissPullReviewOptions" />
/// </summary>
public class DismissPullReviewOptionsJsonConverter : JsonConverter<DismissPullReviewOptions>
{
    /// <summary>
    /// Deserializes json to <see cref="DismissPullReviewOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override DismissPullReviewOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> message = default;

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
                    default:
                        break;
                }
            }
        }

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class DismissPullReviewOptions.");

        return new DismissPullReviewOptions(message);
    }

    /// <summary>
    /// Serializes a <see cref="DismissPullReviewOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="dismissPullReviewOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, DismissPullReviewOptions dismissPullReviewOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, dismissPullReviewOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="DismissPullReviewOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="dismissPullReviewOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, DismissPullReviewOptions dismissPullReviewOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        if (dismissPullReviewOptions.MessageOption.IsSet && dismissPullReviewOptions.Message == null)
            throw new ArgumentNullException(nameof(dismissPullReviewOptions.Message), "Property is required for class DismissPullReviewOptions.");

        if (dismissPullReviewOptions.MessageOption.IsSet)
            writer.WriteString("message", dismissPullReviewOptions.Message);
    }
}
