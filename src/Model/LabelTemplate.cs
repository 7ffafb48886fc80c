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
/// LabelTemplate info of a Label template
/// </summary>
public partial class LabelTemplate : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LabelTemplate" /> class.
    /// </summary>
    /// <param name="color">color</param>
    /// <param name="description">description</param>
    /// <param name="name">name</param>
    [JsonConstructor]
    public LabelTemplate(Client.Option<string> color = default, Client.Option<string> description = default, Client.Option<string> name = default)
    {
        ColorOption = color;
        DescriptionOption = description;
        NameOption = name;
    }

    /// <summary>
    /// Used to track the state of Color
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ColorOption { get; private set; }

    /// <summary>
    /// Gets or Sets Color
    /// </summary>
    [JsonPropertyName("color")]
    public string Color { get { return this.ColorOption; } set { this.ColorOption = new(value); } }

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
    /// Used to track the state of Name
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> NameOption { get; private set; }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get { return this.NameOption; } set { this.NameOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class LabelTemplate {\n");
        sb.Append("  Color: ").Append(Color).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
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
/// A Json converter for type <see cref="LabelTemplate" />
/// </summary>
public class LabelTemplateJsonConverter : JsonConverter<LabelTemplate>
{
    /// <summary>
    /// Deserializes json to <see cref="LabelTemplate" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override LabelTemplate Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> color = default;
        Client.Option<string> description = default;
        Client.Option<string> name = default;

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
                    case "color":
                        color = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (color.IsSet && color.Value == null)
            throw new ArgumentNullException(nameof(color), "Property is not nullable for class LabelTemplate.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class LabelTemplate.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class LabelTemplate.");

        return new LabelTemplate(color, description, name);
    }

    /// <summary>
    /// Serializes a <see cref="LabelTemplate" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="labelTemplate"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, LabelTemplate labelTemplate, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, labelTemplate, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="LabelTemplate" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="labelTemplate"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, LabelTemplate labelTemplate, JsonSerializerOptions jsonSerializerOptions)
    {
        if (labelTemplate.ColorOption.IsSet && labelTemplate.Color == null)
            throw new ArgumentNullException(nameof(labelTemplate.Color), "Property is required for class LabelTemplate.");

        if (labelTemplate.DescriptionOption.IsSet && labelTemplate.Description == null)
            throw new ArgumentNullException(nameof(labelTemplate.Description), "Property is required for class LabelTemplate.");

        if (labelTemplate.NameOption.IsSet && labelTemplate.Name == null)
            throw new ArgumentNullException(nameof(labelTemplate.Name), "Property is required for class LabelTemplate.");

        if (labelTemplate.ColorOption.IsSet)
            writer.WriteString("color", labelTemplate.Color);

        if (labelTemplate.DescriptionOption.IsSet)
            writer.WriteString("description", labelTemplate.Description);

        if (labelTemplate.NameOption.IsSet)
            writer.WriteString("name", labelTemplate.Name);
    }
}
