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
/// CreateVariableOption the option when creating variable
/// </summary>
public partial class CreateVariableOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateVariableOption" /> class.
    /// </summary>
    /// <param name="data">data</param>
    /// <param name="description">description</param>
    [JsonConstructor]
    public CreateVariableOption(string data, Client.Option<string> description = default)
    {
        Data = data;
        DescriptionOption = description;
    }

    /// <summary>
    /// Gets or Sets Data
    /// </summary>
    [JsonPropertyName("data")]
    public string Data { get; set; }

    /// <summary>
    /// Used to track the state of Description
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DescriptionOption { get; private set; }

    /// <summary>
    /// Gets or Sets Description
    /// </summary>
    [JsonPropertyName("description")]
    public string Description { get { return this.DescriptionOption; } set { this.DescriptionOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateVariableOption {\n");
        sb.Append("  Data: ").Append(Data).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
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
/// A Json converter for type <see cref="CreateVariableOption" />
/// </summary>
public class CreateVariableOptionJsonConverter : JsonConverter<CreateVariableOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateVariableOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateVariableOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> data = default;
        Client.Option<string> description = default;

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
                    case "data":
                        data = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (!data.IsSet)
            throw new ArgumentException("Property is required for class CreateVariableOption.", nameof(data));

        if (data.IsSet && data.Value == null)
            throw new ArgumentNullException(nameof(data), "Property is not nullable for class CreateVariableOption.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class CreateVariableOption.");

        return new CreateVariableOption(data.Value!, description);
    }

    /// <summary>
    /// Serializes a <see cref="CreateVariableOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createVariableOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateVariableOption createVariableOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createVariableOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateVariableOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createVariableOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateVariableOption createVariableOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createVariableOption.Data == null)
            throw new ArgumentNullException(nameof(createVariableOption.Data), "Property is required for class CreateVariableOption.");

        if (createVariableOption.DescriptionOption.IsSet && createVariableOption.Description == null)
            throw new ArgumentNullException(nameof(createVariableOption.Description), "Property is required for class CreateVariableOption.");

        writer.WriteString("data", createVariableOption.Data);

        if (createVariableOption.DescriptionOption.IsSet)
            writer.WriteString("description", createVariableOption.Description);
    }
}
