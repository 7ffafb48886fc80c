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
/// CreateActionWorkflowDispatch represents the payload for triggering a workflow dispatch event
/// </summary>
public partial class CreateActionWorkflowDispatch : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateActionWorkflowDispatch" /> class.
    /// </summary>
    /// <param name="varRef">varRef</param>
    /// <param name="inputs">inputs</param>
    [JsonConstructor]
    public CreateActionWorkflowDispatch(string varRef, Client.Option<Dictionary<string, string>> inputs = default)
    {
        Ref = varRef;
        InputsOption = inputs;
    }

    /// <summary>
    /// Gets or Sets Ref
    /// </summary>
    [JsonPropertyName("ref")]
    public string Ref { get; set; }

    /// <summary>
    /// Used to track the state of Inputs
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Dictionary<string, string>> InputsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Inputs
    /// </summary>
    [JsonPropertyName("inputs")]
    public Dictionary<string, string> Inputs { get { return this.InputsOption; } set { this.InputsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateActionWorkflowDispatch {\n");
        sb.Append("  Ref: ").Append(Ref).Append("\n");
        sb.Append("  Inputs: ").Append(Inputs).Append("\n");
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
/// A Json converter for type <see cref="CreateActionWorkflowDispatch" />
/// </summary>
public class CreateActionWorkflowDispatchJsonConverter : JsonConverter<CreateActionWorkflowDispatch>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateActionWorkflowDispatch" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateActionWorkflowDispatch Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> varRef = default;
        Client.Option<Dictionary<string, string>> inputs = default;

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
                    case "ref":
                        varRef = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "inputs":
                        inputs = new Client.Option<Dictionary<string, string>>(JsonSerializer.Deserialize<Dictionary<string, string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (!varRef.IsSet)
            throw new ArgumentException("Property is required for class CreateActionWorkflowDispatch.", nameof(varRef));

        if (varRef.IsSet && varRef.Value == null)
            throw new ArgumentNullException(nameof(varRef), "Property is not nullable for class CreateActionWorkflowDispatch.");

        if (inputs.IsSet && inputs.Value == null)
            throw new ArgumentNullException(nameof(inputs), "Property is not nullable for class CreateActionWorkflowDispatch.");

        return new CreateActionWorkflowDispatch(varRef.Value!, inputs);
    }

    /// <summary>
    /// Serializes a <see cref="CreateActionWorkflowDispatch" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createActionWorkflowDispatch"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateActionWorkflowDispatch createActionWorkflowDispatch, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createActionWorkflowDispatch, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateActionWorkflowDispatch" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createActionWorkflowDispatch"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateActionWorkflowDispatch createActionWorkflowDispatch, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createActionWorkflowDispatch.Ref == null)
            throw new ArgumentNullException(nameof(createActionWorkflowDispatch.Ref), "Property is required for class CreateActionWorkflowDispatch.");

        if (createActionWorkflowDispatch.InputsOption.IsSet && createActionWorkflowDispatch.Inputs == null)
            throw new ArgumentNullException(nameof(createActionWorkflowDispatch.Inputs), "Property is required for class CreateActionWorkflowDispatch.");

        writer.WriteString("ref", createActionWorkflowDispatch.Ref);

        if (createActionWorkflowDispatch.InputsOption.IsSet)
        {
            writer.WritePropertyName("inputs");
            JsonSerializer.Serialize(writer, createActionWorkflowDispatch.Inputs, jsonSerializerOptions);
        }
    }
}
