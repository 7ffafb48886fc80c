/*
 * Models an actions runner with five optional fields and converts it to and from JSON. Each public
 * property reads from and writes to a Client.Option field, so the type keeps whether a field was
 * supplied apart from its value; the setter marks a field as supplied even when given null.
 * ActionRunnerJsonConverter.Read walks the reader's tokens at one nesting level, gathers the five
 * fields into local Options, rejects any field that was present but null, and passes them to the
 * constructor. Write emits only the fields whose Option is set, in a fixed order, after rejecting
 * set reference fields that hold null.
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
/// ActionRunner represents an actions runner
/// </summary>
public partial class ActionRunner : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionRunner" /> class.
    /// </summary>
    /// <param name="busy">busy</param>
    /// <param name="id">id</param>
    /// <param name="labels">labels</param>
    /// <param name="name">name</param>
    /// <param name="status">status</param>
    [JsonConstructor]
    public ActionRunner(Client.Option<bool?> busy = default, Client.Option<long?> id = default, Client.Option<List<ActionRunnerLabel>> labels = default, Client.Option<string> name = default, Client.Option<string> status = default)
    {
        // Options are stored as given with no null check, so a caller can build an instance whose
        // set fields hold null; the converter's Read and WriteProperties are where such values are
        // rejected.
        BusyOption = busy;
        IdOption = id;
        LabelsOption = labels;
        NameOption = name;
        StatusOption = status;
    }

    /// <summary>
    /// Used to track the state of Busy
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> BusyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Busy
    /// </summary>
    [JsonPropertyName("busy")]
    public bool? Busy { get { return this.BusyOption; } set { this.BusyOption = new(value); } }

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
    /// Used to track the state of Labels
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<ActionRunnerLabel>> LabelsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Labels
    /// </summary>
    [JsonPropertyName("labels")]
    public List<ActionRunnerLabel> Labels { get { return this.LabelsOption; } set { this.LabelsOption = new(value); } }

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
    /// Used to track the state of Status
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> StatusOption { get; private set; }

    /// <summary>
    /// Gets or Sets Status
    /// </summary>
    [JsonPropertyName("status")]
    public string Status { get { return this.StatusOption; } set { this.StatusOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Nullable and list values go through StringBuilder.Append(object): a null Busy adds
        // nothing after its label, true adds "True", and Labels prints the list's type name rather
        // than its items.
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActionRunner {\n");
        sb.Append("  Busy: ").Append(Busy).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Labels: ").Append(Labels).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Status: ").Append(Status).Append("\n");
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
        // Yields no results, so DataAnnotations validation never reports an error for this type.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="ActionRunner" />
/// </summary>
public class ActionRunnerJsonConverter : JsonConverter<ActionRunner>
{
    /// <summary>
    /// Deserializes json to <see cref="ActionRunner" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ActionRunner Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; the loop below uses it to find the matching end token and to
        // recognise property names that belong directly to this object.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Anything but an object or array start, such as a bare string or null, fails before any
        // field is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Fields missing from the JSON keep their default Option and reach the constructor
        // unchanged.
        Client.Option<bool?> busy = default;
        Client.Option<long?> id = default;
        Client.Option<List<ActionRunnerLabel>> labels = default;
        Client.Option<string> name = default;
        Client.Option<string> status = default;

        while (utf8JsonReader.Read())
        {
            // Only the end token at the starting depth stops the loop; ends of nested objects or
            // arrays sit deeper and pass through.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names one level below the start are handled. For {"extra": {"id": 5}}, the
            // inner id sits two levels down, is skipped, and the runner's id stays absent.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves onto the property's value so each reader in the switch starts on it; a
                // name that appears twice overwrites the earlier value.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "busy":
                        // An explicit JSON null is kept as a set Option holding null so the check
                        // after the loop can reject it; GetBoolean throws on any other non-boolean
                        // token.
                        busy = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "id":
                        // GetInt64 throws for numbers with a fraction or outside the long range,
                        // such as 9223372036854775808, one past long.MaxValue.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "labels":
                        // The serializer consumes the whole array and leaves the reader on its
                        // closing token, so the loop never sees the labels' own property names.
                        labels = new Client.Option<List<ActionRunnerLabel>>(JsonSerializer.Deserialize<List<ActionRunnerLabel>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "name":
                        // GetString returns null for a JSON null, which the check after the loop
                        // turns into an exception.
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "status":
                        status = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown names are ignored; their values are stepped over token by token by
                    // the loop itself.
                    default:
                        break;
                }
            }
        }

        // Present-but-null fields are rejected while absent ones pass: {"busy": null} throws here,
        // whereas {} builds a runner with every field unset.
        if (busy.IsSet && busy.Value == null)
            throw new ArgumentNullException(nameof(busy), "Property is not nullable for class ActionRunner.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class ActionRunner.");

        if (labels.IsSet && labels.Value == null)
            throw new ArgumentNullException(nameof(labels), "Property is not nullable for class ActionRunner.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class ActionRunner.");

        if (status.IsSet && status.Value == null)
            throw new ArgumentNullException(nameof(status), "Property is not nullable for class ActionRunner.");

        return new ActionRunner(busy, id, labels, name, status);
    }

    /// <summary>
    /// Serializes a <see cref="ActionRunner" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionRunner"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionRunner actionRunner, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties writes no braces of its own; this method supplies the enclosing object
        // around the members it emits.
        writer.WriteStartObject();

        WriteProperties(writer, actionRunner, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionRunner" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionRunner"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionRunner actionRunner, JsonSerializerOptions jsonSerializerOptions)
    {
        // Set reference fields holding null fail before anything is written, so none of the
        // members reach the writer. Busy and Id are not checked here; a set null in either throws
        // InvalidOperationException when its Value is read below.
        if (actionRunner.LabelsOption.IsSet && actionRunner.Labels == null)
            throw new ArgumentNullException(nameof(actionRunner.Labels), "Property is required for class ActionRunner.");

        if (actionRunner.NameOption.IsSet && actionRunner.Name == null)
            throw new ArgumentNullException(nameof(actionRunner.Name), "Property is required for class ActionRunner.");

        if (actionRunner.StatusOption.IsSet && actionRunner.Status == null)
            throw new ArgumentNullException(nameof(actionRunner.Status), "Property is required for class ActionRunner.");

        // Unset fields are omitted rather than written as null, and output order is always busy,
        // id, labels, name, status whatever the input order was.
        if (actionRunner.BusyOption.IsSet)
            writer.WriteBoolean("busy", actionRunner.BusyOption.Value!.Value);

        if (actionRunner.IdOption.IsSet)
            writer.WriteNumber("id", actionRunner.IdOption.Value!.Value);

        if (actionRunner.LabelsOption.IsSet)
        {
            writer.WritePropertyName("labels");
            JsonSerializer.Serialize(writer, actionRunner.Labels, jsonSerializerOptions);
        }

        if (actionRunner.NameOption.IsSet)
            writer.WriteString("name", actionRunner.Name);

        if (actionRunner.StatusOption.IsSet)
            writer.WriteString("status", actionRunner.Status);
    }
}
