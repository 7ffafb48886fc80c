/*
 * Models one field of an issue template form as four optional values (attributes, id, type and
 * validations) and converts it to and from JSON with a hand-written System.Text.Json converter.
 * Each value is held in a Client.Option so the model can tell a key that was never given from one
 * that was, and the public properties read and replace those Options. Read walks the reader token
 * by token, collects the known keys among the object's direct members, rejects any that arrived as
 * JSON null, and hands the Options to the constructor. Write emits an object containing keys only
 * for set Options, after WriteProperties has refused set-but-null values.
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
/// IssueFormField represents a form field of an issue template
/// </summary>
public partial class IssueFormField : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IssueFormField" /> class.
    /// </summary>
    /// <param name="attributes">attributes</param>
    /// <param name="id">id</param>
    /// <param name="type">type</param>
    /// <param name="validations">validations</param>
    [JsonConstructor]
    public IssueFormField(Client.Option<Dictionary<string, object>> attributes = default, Client.Option<string> id = default, Client.Option<string> type = default, Client.Option<Dictionary<string, object>> validations = default)
    {
        // Stores the Options as passed, with no null checks here; the non-null rule is enforced
        // only by the converter when reading and writing JSON.
        AttributesOption = attributes;
        IdOption = id;
        TypeOption = type;
        ValidationsOption = validations;
    }

    /// <summary>
    /// Used to track the state of Attributes
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Dictionary<string, object>> AttributesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Attributes
    /// </summary>
    [JsonPropertyName("attributes")]
    public Dictionary<string, object> Attributes { get { return this.AttributesOption; } set { this.AttributesOption = new(value); } }

    /// <summary>
    /// Used to track the state of Id
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> IdOption { get; private set; }

    /// <summary>
    /// Gets or Sets Id
    /// </summary>
    [JsonPropertyName("id")]
    public string Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

    /// <summary>
    /// Used to track the state of Type
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TypeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Type
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get { return this.TypeOption; } set { this.TypeOption = new(value); } }

    /// <summary>
    /// Used to track the state of Validations
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Dictionary<string, object>> ValidationsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Validations
    /// </summary>
    [JsonPropertyName("validations")]
    public Dictionary<string, object> Validations { get { return this.ValidationsOption; } set { this.ValidationsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // StringBuilder.Append(object) uses each value's ToString, so the two dictionaries print
        // as their type name rather than their entries, and a null value leaves just the label; Id
        // "summary", for example, gives the line "  Id: summary".
        StringBuilder sb = new StringBuilder();
        sb.Append("class IssueFormField {\n");
        sb.Append("  Attributes: ").Append(Attributes).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Type: ").Append(Type).Append("\n");
        sb.Append("  Validations: ").Append(Validations).Append("\n");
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
        // yield break makes the result an empty sequence, so validating this type through
        // IValidatableObject reports no errors.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="IssueFormField" />
/// </summary>
public class IssueFormFieldJsonConverter : JsonConverter<IssueFormField>
{
    /// <summary>
    /// Deserializes json to <see cref="IssueFormField" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override IssueFormField Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; the loop uses it to find the matching closing token and to
        // accept only keys exactly one level deeper, which are the direct members of this object.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // A bare string, number or null token fails here with JsonException before anything else
        // is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local starts as the default Option and is replaced only when its key is met, so an
        // absent key reaches the constructor as that default, and a repeated key keeps its last
        // value.
        Client.Option<Dictionary<string, object>> attributes = default;
        Client.Option<string> id = default;
        Client.Option<string> type = default;
        Client.Option<Dictionary<string, object>> validations = default;

        // Tokens inside nested values, including those of unknown keys whose values the default
        // case does not skip, sit deeper than currentDepth + 1, so they neither end the loop nor
        // count as members.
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
                    case "attributes":
                        // Deserialize consumes the whole nested value and leaves the reader on its
                        // last token, so the next Read lands on the following key; a JSON null
                        // here gives a null dictionary that the checks after the loop reject.
                        attributes = new Client.Option<Dictionary<string, object>>(JsonSerializer.Deserialize<Dictionary<string, object>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "id":
                        // GetString returns null for a JSON null and throws
                        // InvalidOperationException for a number or other non-string token; the !
                        // only quiets the compiler, so {"id": null} stores null for the check
                        // after the loop to reject.
                        id = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "type":
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "validations":
                        validations = new Client.Option<Dictionary<string, object>>(JsonSerializer.Deserialize<Dictionary<string, object>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        // A key present with the value null is an error, not an absent value; the checks throw
        // ArgumentNullException for the first offending key in this order, and keys that never
        // appeared pass.
        if (attributes.IsSet && attributes.Value == null)
            throw new ArgumentNullException(nameof(attributes), "Property is not nullable for class IssueFormField.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class IssueFormField.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class IssueFormField.");

        if (validations.IsSet && validations.Value == null)
            throw new ArgumentNullException(nameof(validations), "Property is not nullable for class IssueFormField.");

        return new IssueFormField(attributes, id, type, validations);
    }

    /// <summary>
    /// Serializes a <see cref="IssueFormField" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueFormField"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, IssueFormField issueFormField, JsonSerializerOptions jsonSerializerOptions)
    {
        // If WriteProperties throws, the opening brace is already in the writer's output.
        writer.WriteStartObject();

        WriteProperties(writer, issueFormField, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="IssueFormField" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueFormField"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, IssueFormField issueFormField, JsonSerializerOptions jsonSerializerOptions)
    {
        // All four null checks run before any key is written, so a set-but-null property throws
        // before this method has written anything.
        if (issueFormField.AttributesOption.IsSet && issueFormField.Attributes == null)
            throw new ArgumentNullException(nameof(issueFormField.Attributes), "Property is required for class IssueFormField.");

        if (issueFormField.IdOption.IsSet && issueFormField.Id == null)
            throw new ArgumentNullException(nameof(issueFormField.Id), "Property is required for class IssueFormField.");

        if (issueFormField.TypeOption.IsSet && issueFormField.Type == null)
            throw new ArgumentNullException(nameof(issueFormField.Type), "Property is required for class IssueFormField.");

        if (issueFormField.ValidationsOption.IsSet && issueFormField.Validations == null)
            throw new ArgumentNullException(nameof(issueFormField.Validations), "Property is required for class IssueFormField.");

        // Keys come out in this fixed order whatever order they were read in, and an unset Option
        // omits its key instead of writing null; the dictionaries go through JsonSerializer with
        // the caller's options, so their values are written by whichever converters those options
        // resolve.
        if (issueFormField.AttributesOption.IsSet)
        {
            writer.WritePropertyName("attributes");
            JsonSerializer.Serialize(writer, issueFormField.Attributes, jsonSerializerOptions);
        }

        if (issueFormField.IdOption.IsSet)
            writer.WriteString("id", issueFormField.Id);

        if (issueFormField.TypeOption.IsSet)
            writer.WriteString("type", issueFormField.Type);

        if (issueFormField.ValidationsOption.IsSet)
        {
            writer.WritePropertyName("validations");
            JsonSerializer.Serialize(writer, issueFormField.Validations, jsonSerializerOptions);
        }
    }
}
