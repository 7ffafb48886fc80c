/*
 * Models a variable update body with a required data string and optional description and name, and
 * converts it to and from JSON by hand. Read walks the direct property names of the starting
 * object, wraps each recognised value in a Client.Option, then rejects a missing data or any
 * recognised member given as JSON null before calling the constructor. Write opens an object and
 * hands off to WriteProperties, which null-checks every field first, then emits data
 * unconditionally and description and name only when their Option reports IsSet.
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
/// UpdateVariableOption the option when updating variable
/// </summary>
public partial class UpdateVariableOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateVariableOption" /> class.
    /// </summary>
    /// <param name="data">data</param>
    /// <param name="description">description</param>
    /// <param name="name">name</param>
    [JsonConstructor]
    public UpdateVariableOption(string data, Client.Option<string> description = default, Client.Option<string> name = default)
    {
        // Data is kept as a plain string with no set-tracking, while Description and Name keep
        // their Option wrappers so WriteProperties can leave out a field that was never assigned.
        Data = data;
        DescriptionOption = description;
        NameOption = name;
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
        // StringBuilder.Append adds nothing for a null string, so a null Description or Name shows
        // as an empty value after its label.
        StringBuilder sb = new StringBuilder();
        sb.Append("class UpdateVariableOption {\n");
        sb.Append("  Data: ").Append(Data).Append("\n");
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
        // Yields no results, so IValidatableObject validation accepts any instance of this type,
        // including one with a null Data.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="UpdateVariableOption" />
/// </summary>
public class UpdateVariableOptionJsonConverter : JsonConverter<UpdateVariableOption>
{
    /// <summary>
    /// Deserializes json to <see cref="UpdateVariableOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override UpdateVariableOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Direct members of the object sit one level below this depth, which the property-name
        // test in the loop relies on.
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> data = default;
        Client.Option<string> description = default;
        Client.Option<string> name = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // For an array start, property names of objects inside it sit two levels deeper and
            // fail the test below, so [{"data":"x"}] captures nothing and the required check after
            // the loop throws.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names exactly one level down count: for {"x":{"data":"a"},"data":"b"} starting
            // at depth 0, the inner data is at depth 2 and skipped, and the outer one at depth 1
            // yields "b".
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    // A repeated name overwrites the earlier value, so the last occurrence wins.
                    case "data":
                        // GetString returns null for a JSON null token, so {"data":null} gives a
                        // set Option holding null, which the checks after the loop reject; a
                        // number or other non-string token makes GetString throw
                        // InvalidOperationException.
                        data = new Client.Option<string>(utf8JsonReader.GetString()!);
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

        // data is the only required member: absence throws ArgumentException here, while presence
        // with a null value throws ArgumentNullException on the next check.
        if (!data.IsSet)
            throw new ArgumentException("Property is required for class UpdateVariableOption.", nameof(data));

        if (data.IsSet && data.Value == null)
            throw new ArgumentNullException(nameof(data), "Property is not nullable for class UpdateVariableOption.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class UpdateVariableOption.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class UpdateVariableOption.");

        // data is passed unwrapped because it is known to be set and non-null at this point;
        // description and name keep their Option state.
        return new UpdateVariableOption(data.Value!, description, name);
    }

    /// <summary>
    /// Serializes a <see cref="UpdateVariableOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateVariableOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, UpdateVariableOption updateVariableOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // Write only supplies the braces, so WriteProperties can also be called on its own to add
        // these members to an object already open on the writer.
        WriteProperties(writer, updateVariableOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="UpdateVariableOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateVariableOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, UpdateVariableOption updateVariableOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before the first write, so an invalid instance throws before any
        // member is emitted, though Write has already written the opening brace; Data is checked
        // unconditionally because it has no IsSet state.
        if (updateVariableOption.Data == null)
            throw new ArgumentNullException(nameof(updateVariableOption.Data), "Property is required for class UpdateVariableOption.");

        // Assigning null through the Description setter marks the Option as set with a null value,
        // which this check turns into ArgumentNullException rather than a JSON null.
        if (updateVariableOption.DescriptionOption.IsSet && updateVariableOption.Description == null)
            throw new ArgumentNullException(nameof(updateVariableOption.Description), "Property is required for class UpdateVariableOption.");

        if (updateVariableOption.NameOption.IsSet && updateVariableOption.Name == null)
            throw new ArgumentNullException(nameof(updateVariableOption.Name), "Property is required for class UpdateVariableOption.");

        // data is always written; when neither other Option is set the output is just
        // {"data":...}.
        writer.WriteString("data", updateVariableOption.Data);

        if (updateVariableOption.DescriptionOption.IsSet)
            writer.WriteString("description", updateVariableOption.Description);

        if (updateVariableOption.NameOption.IsSet)
            writer.WriteString("name", updateVariableOption.Name);
    }
}
