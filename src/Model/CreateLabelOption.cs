/*
 * Holds the name, color and optional description used to create a label, and converts it to and
 * from JSON by hand. Read walks the tokens of one object and collects each top-level property into
 * a Client.Option. It then rejects a missing name or color, and any property sent as JSON null,
 * before calling the constructor. Write wraps WriteProperties in braces; WriteProperties emits
 * name and color, throwing if either is null, and emits description only when its Option reports
 * it as set. That way an omitted description and a supplied one stay distinct across a round trip.
 */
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
/// CreateLabelOption options for creating a label
/// </summary>
public partial class CreateLabelOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateLabelOption" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="color">color</param>
    /// <param name="description">description</param>
    [JsonConstructor]
    public CreateLabelOption(string name, string color, Client.Option<string> description = default)
    {
        Name = name;
        Color = color;
        // The Option is stored as passed, so the instance keeps whether the caller supplied a
        // description at all; Write checks IsSet, not the string, to decide whether to emit the
        // field.
        DescriptionOption = description;
    }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or Sets Color
    /// </summary>
    [JsonPropertyName("color")]
    public string Color { get; set; }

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
        sb.Append("class CreateLabelOption {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Color: ").Append(Color).Append("\n");
        // Description reads through the Option's conversion; a null value appends nothing, which
        // leaves just the label on this line.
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
        // No rules are checked here: the required and non-null checks live only in the JSON
        // converter, so validating an instance always reports success.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateLabelOption" />
/// </summary>
public class CreateLabelOptionJsonConverter : JsonConverter<CreateLabelOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateLabelOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateLabelOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token. The object's own keys sit one level deeper and its closing
        // brace returns to this depth, which is how the loop tells its own end and keys from those
        // inside nested values.
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> name = default;
        Client.Option<string> color = default;
        Client.Option<string> description = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only keys exactly one level below the start are read, so keys inside an
            // object-valued unknown property are passed over as the loop walks through them. An
            // array start passes the check above but never holds such keys, so name stays unset
            // and the required check below throws.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the key to its value token so the switch reads the value rather than
                // the key.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    // A repeated key overwrites the earlier value. GetString returns null for a
                    // JSON null and throws for a number, boolean, object or array, so a null is
                    // recorded as set-but-null and is caught by the checks below.
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "color":
                        color = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        // A missing key is reported with ArgumentException and a present-but-null one with
        // ArgumentNullException in the checks that follow, so the exception type tells the two
        // cases apart.
        if (!name.IsSet)
            throw new ArgumentException("Property is required for class CreateLabelOption.", nameof(name));

        if (!color.IsSet)
            throw new ArgumentException("Property is required for class CreateLabelOption.", nameof(color));

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class CreateLabelOption.");

        if (color.IsSet && color.Value == null)
            throw new ArgumentNullException(nameof(color), "Property is not nullable for class CreateLabelOption.");

        // Description is optional but may not be null when present: {"description": null} throws
        // here, while leaving the key out keeps the Option unset and is accepted.
        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class CreateLabelOption.");

        // description goes in as the Option itself so its set or unset state reaches the new
        // instance.
        return new CreateLabelOption(name.Value!, color.Value!, description);
    }

    /// <summary>
    /// Serializes a <see cref="CreateLabelOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createLabelOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateLabelOption createLabelOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // WriteProperties writes only the fields with no braces, so the object boundaries come
        // from this method.
        WriteProperties(writer, createLabelOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateLabelOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createLabelOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateLabelOption createLabelOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createLabelOption.Name == null)
            throw new ArgumentNullException(nameof(createLabelOption.Name), "Property is required for class CreateLabelOption.");

        if (createLabelOption.Color == null)
            throw new ArgumentNullException(nameof(createLabelOption.Color), "Property is required for class CreateLabelOption.");

        // This mirrors Read, which rejects a null description, so the output never contains a
        // description that Read would refuse.
        if (createLabelOption.DescriptionOption.IsSet && createLabelOption.Description == null)
            throw new ArgumentNullException(nameof(createLabelOption.Description), "Property is required for class CreateLabelOption.");

        writer.WriteString("name", createLabelOption.Name);

        writer.WriteString("color", createLabelOption.Color);

        // Unset means no description was supplied, so the key is left out entirely rather than
        // written as an empty or null value.
        if (createLabelOption.DescriptionOption.IsSet)
            writer.WriteString("description", createLabelOption.Description);
    }
}
