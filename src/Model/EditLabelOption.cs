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
/// EditLabelOption options for editing a label
/// </summary>
public partial class EditLabelOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EditLabelOption" /> class.
    /// </summary>
    /// <param name="color">color</param>
    /// <param name="description">description</param>
    /// <param name="name">name</param>
    [JsonConstructor]
    public EditLabelOption(Client.Option<string> color = default, Client.Option<string> description = default, Client.Option<string> name = default)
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
        sb.Append("class EditLabelOption {\n");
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
/// A Json converter for type <see cref="EditLabelOption" />
/// </summary>
public class EditLabelOptionJsonConverter : JsonConverter<EditLabelOption>
{
    /// <summary>
    /// Deserializes json to <see cref="EditLabelOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override EditLabelOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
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
            throw new ArgumentNullException(nameof(color), "Property is not nullable for class EditLabelOption.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class EditLabelOption.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class EditLabelOption.");

        return new EditLabelOption(color, description, name);
    }

    /// <summary>
    /// Serializes a <see cref="EditLabelOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editLabelOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, EditLabelOption editLabelOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, editLabelOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="EditLabelOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editLabelOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, EditLabelOption editLabelOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (editLabelOption.ColorOption.IsSet && editLabelOption.Color == null)
            throw new ArgumentNullException(nameof(editLabelOption.Color), "Property is required for class EditLabelOption.");

        if (editLabelOption.DescriptionOption.IsSet && editLabelOption.Description == null)
            throw new ArgumentNullException(nameof(editLabelOption.Description), "Property is required for class EditLabelOption.");

        if (editLabelOption.NameOption.IsSet && editLabelOption.Name == null)
            throw new ArgumentNullException(nameof(editLabelOption.Name), "Property is required for class EditLabelOption.");

        if (editLabelOption.ColorOption.IsSet)
            writer.WriteString("color", editLabelOption.Color);

        if (editLabelOption.DescriptionOption.IsSet)
            writer.WriteString("description", editLabelOption.Description);

        if (editLabelOption.NameOption.IsSet)
            writer.WriteString("name", editLabelOption.Name);
    }
}
