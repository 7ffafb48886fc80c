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
/// SubmitPullReviewOptions are options to submit a pending pull review
/// </summary>
public partial class SubmitPullReviewOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SubmitPullReviewOptions" /> class.
    /// </summary>
    /// <param name="body">body</param>
    /// <param name="varEvent">varEvent</param>
    [JsonConstructor]
    public SubmitPullReviewOptions(Client.Option<string> body = default, Client.Option<string> varEvent = default)
    {
        BodyOption = body;
        EventOption = varEvent;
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
    /// Used to track the state of Event
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> EventOption { get; private set; }

    /// <summary>
    /// Gets or Sets Event
    /// </summary>
    [JsonPropertyName("event")]
    public string Event { get { return this.EventOption; } set { this.EventOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class SubmitPullReviewOptions {\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        sb.Append("  Event: ").Append(Event).Append("\n");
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
/// A Json converter for type <see cref="SubmitPullReviewOptions" />
/// </summary>
public class SubmitPullReviewOptionsJsonConverter : JsonConverter<SubmitPullReviewOptions>
{
    /// <summary>
    /// Deserializes json to <see cref="SubmitPullReviewOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override SubmitPullReviewOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> body = default;
        Client.Option<string> varEvent = default;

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
                    case "event":
                        varEvent = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class SubmitPullReviewOptions.");

        if (varEvent.IsSet && varEvent.Value == null)
            throw new ArgumentNullException(nameof(varEvent), "Property is not nullable for class SubmitPullReviewOptions.");

        return new SubmitPullReviewOptions(body, varEvent);
    }

    /// <summary>
    /// Serializes a <see cref="SubmitPullReviewOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="submitPullReviewOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, SubmitPullReviewOptions submitPullReviewOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, submitPullReviewOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="SubmitPullReviewOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="submitPullReviewOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, SubmitPullReviewOptions submitPullReviewOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        if (submitPullReviewOptions.BodyOption.IsSet && submitPullReviewOptions.Body == null)
            throw new ArgumentNullException(nameof(submitPullReviewOptions.Body), "Property is required for class SubmitPullReviewOptions.");

        if (submitPullReviewOptions.EventOption.IsSet && submitPullReviewOptions.Event == null)
            throw new ArgumentNullException(nameof(submitPullReviewOptions.Event), "Property is required for class SubmitPullReviewOptions.");

        if (submitPullReviewOptions.BodyOption.IsSet)
            writer.WriteString("body", submitPullReviewOptions.Body);

        if (submitPullReviewOptions.EventOption.IsSet)
            writer.WriteString("event", submitPullReviewOptions.Event);
    }
}
