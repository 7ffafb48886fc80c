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
/// IssueDeadline represents an issue deadline
/// </summary>
public partial class IssueDeadline : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IssueDeadline" /> class.
    /// </summary>
    /// <param name="dueDate">dueDate</param>
    [JsonConstructor]
    public IssueDeadline(Client.Option<DateTime?> dueDate = default)
    {
        DueDateOption = dueDate;
    }

    /// <summary>
    /// Used to track the state of DueDate
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> DueDateOption { get; private set; }

    /// <summary>
    /// Gets or Sets DueDate
    /// </summary>
    [JsonPropertyName("due_date")]
    public DateTime? DueDate { get { return this.DueDateOption; } set { this.DueDateOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class IssueDeadline {\n");
        sb.Append("  DueDate: ").Append(DueDate).Append("\n");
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
/// A Json converter for type <see cref="IssueDeadline" />
/// </summary>
public class IssueDeadlineJsonConverter : JsonConverter<IssueDeadline>
{
    /// <summary>
    /// The format to use to serialize DueDate
    /// </summary>
    public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="IssueDeadline" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override IssueDeadline Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<DateTime?> dueDate = default;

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
                    case "due_date":
                        dueDate = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        return new IssueDeadline(dueDate);
    }

    /// <summary>
    /// Serializes a <see cref="IssueDeadline" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueDeadline"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, IssueDeadline issueDeadline, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, issueDeadline, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="IssueDeadline" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueDeadline"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, IssueDeadline issueDeadline, JsonSerializerOptions jsonSerializerOptions)
    {
        if (issueDeadline.DueDateOption.IsSet)
            if (issueDeadline.DueDateOption.Value != null)
                writer.WriteString("due_date", issueDeadline.DueDateOption.Value!.Value.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));
            else
                writer.WriteNull("due_date");
    }
}
