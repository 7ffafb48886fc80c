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
/// DeleteEmailOption options when deleting email addresses
/// </summary>
public partial class DeleteEmailOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteEmailOption" /> class.
    /// </summary>
    /// <param name="emails">emails</param>
    [JsonConstructor]
    public DeleteEmailOption(Client.Option<List<string>> emails = default)
    {
        EmailsOption = emails;
    }

    /// <summary>
    /// Used to track the state of Emails
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> EmailsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Emails
    /// </summary>
    [JsonPropertyName("emails")]
    public List<string> Emails { get { return this.EmailsOption; } set { this.EmailsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class DeleteEmailOption {\n");
        sb.Append("  Emails: ").Append(Emails).Append("\n");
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
/// A Json converter for type <see cref="DeleteEmailOption" />
/// </summary>
public class DeleteEmailOptionJsonConverter : JsonConverter<DeleteEmailOption>
{
    /// <summary>
    /// Deserializes json to <see cref="DeleteEmailOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override DeleteEmailOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<string>> emails = default;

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
                    case "emails":
                        emails = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (emails.IsSet && emails.Value == null)
            throw new ArgumentNullException(nameof(emails), "Property is not nullable for class DeleteEmailOption.");

        return new DeleteEmailOption(emails);
    }

    /// <summary>
    /// Serializes a <see cref="DeleteEmailOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="deleteEmailOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, DeleteEmailOption deleteEmailOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, deleteEmailOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="DeleteEmailOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="deleteEmailOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, DeleteEmailOption deleteEmailOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (deleteEmailOption.EmailsOption.IsSet && deleteEmailOption.Emails == null)
            throw new ArgumentNullException(nameof(deleteEmailOption.Emails), "Property is required for class DeleteEmailOption.");

        if (deleteEmailOption.EmailsOption.IsSet)
        {
            writer.WritePropertyName("emails");
            JsonSerializer.Serialize(writer, deleteEmailOption.Emails, jsonSerializerOptions);
        }
    }
}
