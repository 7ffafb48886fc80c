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
/// EditReactionOption contain the reaction type
/// </summary>
public partial class EditReactionOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EditReactionOption" /> class.
    /// </summary>
    /// <param name="content">content</param>
    [JsonConstructor]
    public EditReactionOption(Client.Option<string> content = default)
    {
        ContentOption = content;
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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class EditReactionOption {\n");
        sb.Append("  Content: ").Append(Content).Append("\n");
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
/// A Json converter for type <see cref="EditReactionOption" />
/// </summary>
public class EditReactionOptionJsonConverter : JsonConverter<EditReactionOption>
{
    /// <summary>
    /// Deserializes json to <see cref="EditReactionOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override EditReactionOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> content = default;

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
                    default:
                        break;
                }
            }
        }

        if (content.IsSet && content.Value == null)
            throw new ArgumentNullException(nameof(content), "Property is not nullable for class EditReactionOption.");

        return new EditReactionOption(content);
    }

    /// <summary>
    /// Serializes a <see cref="EditReactionOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editReactionOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, EditReactionOption editReactionOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, editReactionOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="EditReactionOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editReactionOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, EditReactionOption editReactionOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (editReactionOption.ContentOption.IsSet && editReactionOption.Content == null)
            throw new ArgumentNullException(nameof(editReactionOption.Content), "Property is required for class EditReactionOption.");

        if (editReactionOption.ContentOption.IsSet)
            writer.WriteString("content", editReactionOption.Content);
    }
}
