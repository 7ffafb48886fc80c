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
/// CreateIssueCommentOption options for creating a comment on an issue
/// </summary>
public partial class CreateIssueCommentOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateIssueCommentOption" /> class.
    /// </summary>
    /// <param name="body">body</param>
    [JsonConstructor]
    public CreateIssueCommentOption(string body)
    {
        Body = body;
    }

    /// <summary>
    /// Gets or Sets Body
    /// </summary>
    [JsonPropertyName("body")]
    public string Body { get; set; }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateIssueCommentOption {\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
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
/// A Json converter for type <see cref="CreateIssueCommentOption" />
/// </summary>
public class CreateIssueCommentOptionJsonConverter : JsonConverter<CreateIssueCommentOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateIssueCommentOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateIssueCommentOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> body = default;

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
                    default:
                        break;
                }
            }
        }

        if (!body.IsSet)
            throw new ArgumentException("Property is required for class CreateIssueCommentOption.", nameof(body));

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class CreateIssueCommentOption.");

        return new CreateIssueCommentOption(body.Value!);
    }

    /// <summary>
    /// Serializes a <see cref="CreateIssueCommentOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createIssueCommentOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateIssueCommentOption createIssueCommentOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createIssueCommentOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateIssueCommentOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createIssueCommentOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateIssueCommentOption createIssueCommentOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createIssueCommentOption.Body == null)
            throw new ArgumentNullException(nameof(createIssueCommentOption.Body), "Property is required for class CreateIssueCommentOption.");

        writer.WriteString("body", createIssueCommentOption.Body);
    }
}
