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
/// IssueLabelsOption a collection of labels
/// </summary>
public partial class IssueLabelsOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IssueLabelsOption" /> class.
    /// </summary>
    /// <param name="labels">labels</param>
    [JsonConstructor]
    public IssueLabelsOption(Client.Option<List<long>> labels = default)
    {
        LabelsOption = labels;
    }

    /// <summary>
    /// Used to track the state of Labels
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<long>> LabelsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Labels
    /// </summary>
    [JsonPropertyName("labels")]
    public List<long> Labels { get { return this.LabelsOption; } set { this.LabelsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class IssueLabelsOption {\n");
        sb.Append("  Labels: ").Append(Labels).Append("\n");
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
/// A Json converter for type <see cref="IssueLabelsOption" />
/// </summary>
public class IssueLabelsOptionJsonConverter : JsonConverter<IssueLabelsOption>
{
    /// <summary>
    /// Deserializes json to <see cref="IssueLabelsOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override IssueLabelsOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<long>> labels = default;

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
                    case "labels":
                        labels = new Client.Option<List<long>>(JsonSerializer.Deserialize<List<long>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (labels.IsSet && labels.Value == null)
            throw new ArgumentNullException(nameof(labels), "Property is not nullable for class IssueLabelsOption.");

        return new IssueLabelsOption(labels);
    }

    /// <summary>
    /// Serializes a <see cref="IssueLabelsOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueLabelsOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, IssueLabelsOption issueLabelsOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, issueLabelsOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="IssueLabelsOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueLabelsOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, IssueLabelsOption issueLabelsOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (issueLabelsOption.LabelsOption.IsSet && issueLabelsOption.Labels == null)
            throw new ArgumentNullException(nameof(issueLabelsOption.Labels), "Property is required for class IssueLabelsOption.");

        if (issueLabelsOption.LabelsOption.IsSet)
        {
            writer.WritePropertyName("labels");
            JsonSerializer.Serialize(writer, issueLabelsOption.Labels, jsonSerializerOptions);
        }
    }
}
