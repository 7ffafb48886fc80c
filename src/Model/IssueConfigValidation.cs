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
/// IssueConfigValidation the result of validating an issue config
/// </summary>
public partial class IssueConfigValidation : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IssueConfigValidation" /> class.
    /// </summary>
    /// <param name="message">message</param>
    /// <param name="valid">valid</param>
    [JsonConstructor]
    public IssueConfigValidation(Client.Option<string> message = default, Client.Option<bool?> valid = default)
    {
        MessageOption = message;
        ValidOption = valid;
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
    /// Used to track the state of Valid
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ValidOption { get; private set; }

    /// <summary>
    /// Gets or Sets Valid
    /// </summary>
    [JsonPropertyName("valid")]
    public bool? Valid { get { return this.ValidOption; } set { this.ValidOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class IssueConfigValidation {\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
        sb.Append("  Valid: ").Append(Valid).Append("\n");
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
/// A Json converter for type <see cref="IssueConfigValidation" />
/// </summary>
public class IssueConfigValidationJsonConverter : JsonConverter<IssueConfigValidation>
{
    /// <summary>
    /// Deserializes json to <see cref="IssueConfigValidation" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override IssueConfigValidation Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> message = default;
        Client.Option<bool?> valid = default;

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
                    case "valid":
                        valid = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class IssueConfigValidation.");

        if (valid.IsSet && valid.Value == null)
            throw new ArgumentNullException(nameof(valid), "Property is not nullable for class IssueConfigValidation.");

        return new IssueConfigValidation(message, valid);
    }

    /// <summary>
    /// Serializes a <see cref="IssueConfigValidation" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueConfigValidation"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, IssueConfigValidation issueConfigValidation, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, issueConfigValidation, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="IssueConfigValidation" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueConfigValidation"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, IssueConfigValidation issueConfigValidation, JsonSerializerOptions jsonSerializerOptions)
    {
        if (issueConfigValidation.MessageOption.IsSet && issueConfigValidation.Message == null)
            throw new ArgumentNullException(nameof(issueConfigValidation.Message), "Property is required for class IssueConfigValidation.");

        if (issueConfigValidation.MessageOption.IsSet)
            writer.WriteString("message", issueConfigValidation.Message);

        if (issueConfigValidation.ValidOption.IsSet)
            writer.WriteBoolean("valid", issueConfigValidation.ValidOption.Value!.Value);
    }
}
