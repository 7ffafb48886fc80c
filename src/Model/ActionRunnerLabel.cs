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
/// ActionRunnerLabel represents a label of an actions runner
/// </summary>
public partial class ActionRunnerLabel : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionRunnerLabel" /> class.
    /// </summary>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="type">type</param>
    [JsonConstructor]
    public ActionRunnerLabel(Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<string> type = default)
    {
        IdOption = id;
        NameOption = name;
        TypeOption = type;
    }

    /// <summary>
    /// Used to track the state of Id
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> IdOption { get; private set; }

    /// <summary>
    /// Gets or Sets Id
    /// </summary>
    [JsonPropertyName("id")]
    public long? Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActionRunnerLabel {\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Type: ").Append(Type).Append("\n");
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
/// A Json converter for type <see cref="ActionRunnerLabel" />
/// </summary>
public class ActionRunnerLabelJsonConverter : JsonConverter<ActionRunnerLabel>
{
    /// <summary>
    /// Deserializes json to <see cref="ActionRunnerLabel" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ActionRunnerLabel Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> id = default;
        Client.Option<string> name = default;
        Client.Option<string> type = default;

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
                    case "id":
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "type":
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class ActionRunnerLabel.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class ActionRunnerLabel.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class ActionRunnerLabel.");

        return new ActionRunnerLabel(id, name, type);
    }

    /// <summary>
    /// Serializes a <see cref="ActionRunnerLabel" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionRunnerLabel"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionRunnerLabel actionRunnerLabel, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, actionRunnerLabel, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionRunnerLabel" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionRunnerLabel"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionRunnerLabel actionRunnerLabel, JsonSerializerOptions jsonSerializerOptions)
    {
        if (actionRunnerLabel.NameOption.IsSet && actionRunnerLabel.Name == null)
            throw new ArgumentNullException(nameof(actionRunnerLabel.Name), "Property is required for class ActionRunnerLabel.");

        if (actionRunnerLabel.TypeOption.IsSet && actionRunnerLabel.Type == null)
            throw new ArgumentNullException(nameof(actionRunnerLabel.Type), "Property is required for class ActionRunnerLabel.");

        if (actionRunnerLabel.IdOption.IsSet)
            writer.WriteNumber("id", actionRunnerLabel.IdOption.Value!.Value);

        if (actionRunnerLabel.NameOption.IsSet)
            writer.WriteString("name", actionRunnerLabel.Name);

        if (actionRunnerLabel.TypeOption.IsSet)
            writer.WriteString("type", actionRunnerLabel.Type);
    }
}
