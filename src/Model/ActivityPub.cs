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
/// ActivityPub type
/// </summary>
public partial class ActivityPub : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActivityPub" /> class.
    /// </summary>
    /// <param name="context">context</param>
    /// <param name="id">id</param>
    /// <param name="type">type</param>
    [JsonConstructor]
    public ActivityPub(Client.Option<string> context = default, Client.Option<string> id = default, Client.Option<string> type = default)
    {
        ContextOption = context;
        IdOption = id;
        TypeOption = type;
    }

    /// <summary>
    /// Used to track the state of Context
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ContextOption { get; private set; }

    /// <summary>
    /// Gets or Sets Context
    /// </summary>
    [JsonPropertyName("@context")]
    public string Context { get { return this.ContextOption; } set { this.ContextOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActivityPub {\n");
        sb.Append("  Context: ").Append(Context).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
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
/// A Json converter for type <see cref="ActivityPub" />
/// </summary>
public class ActivityPubJsonConverter : JsonConverter<ActivityPub>
{
    /// <summary>
    /// Deserializes json to <see cref="ActivityPub" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ActivityPub Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> context = default;
        Client.Option<string> id = default;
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
                    case "@context":
                        context = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        id = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "type":
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (context.IsSet && context.Value == null)
            throw new ArgumentNullException(nameof(context), "Property is not nullable for class ActivityPub.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class ActivityPub.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class ActivityPub.");

        return new ActivityPub(context, id, type);
    }

    /// <summary>
    /// Serializes a <see cref="ActivityPub" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="activityPub"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActivityPub activityPub, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, activityPub, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActivityPub" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="activityPub"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActivityPub activityPub, JsonSerializerOptions jsonSerializerOptions)
    {
        if (activityPub.ContextOption.IsSet && activityPub.Context == null)
            throw new ArgumentNullException(nameof(activityPub.Context), "Property is required for class ActivityPub.");

        if (activityPub.IdOption.IsSet && activityPub.Id == null)
            throw new ArgumentNullException(nameof(activityPub.Id), "Property is required for class ActivityPub.");

        if (activityPub.TypeOption.IsSet && activityPub.Type == null)
            throw new ArgumentNullException(nameof(activityPub.Type), "Property is required for class ActivityPub.");

        if (activityPub.ContextOption.IsSet)
            writer.WriteString("@context", activityPub.Context);

        if (activityPub.IdOption.IsSet)
            writer.WriteString("id", activityPub.Id);

        if (activityPub.TypeOption.IsSet)
            writer.WriteString("type", activityPub.Type);
    }
}
