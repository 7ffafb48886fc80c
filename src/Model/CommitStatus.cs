/*
 * Holds one commit status as seven optional fields and converts it to and from JSON. Each public
 * property reads and writes a matching Option wrapper, and the wrapper's IsSet flag records
 * whether the field was supplied at all. On reading, CommitStatusJsonConverter.Read collects the
 * direct properties of one JSON object into local Options and passes them unchanged to the
 * constructor. On writing, WriteProperties emits only the fields whose Option is set, so absent
 * fields stay absent on a round trip rather than becoming nulls.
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
/// CommitStatus holds a single status of a single commit
/// </summary>
public partial class CommitStatus : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CommitStatus" /> class.
    /// </summary>
    /// <param name="context">context</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="description">description</param>
    /// <param name="id">id</param>
    /// <param name="state">state</param>
    /// <param name="targetUrl">targetUrl</param>
    /// <param name="updatedAt">updatedAt</param>
    [JsonConstructor]
    public CommitStatus(Client.Option<string> context = default, Client.Option<DateTime?> createdAt = default, Client.Option<string> description = default, Client.Option<long?> id = default, Client.Option<string> state = default, Client.Option<string> targetUrl = default, Client.Option<DateTime?> updatedAt = default)
    {
        // The Options are stored as given. A caller who omits an argument leaves that field at its
        // default Option. Assigning through a property setter instead wraps the value in a new
        // Option, so assigning null still marks the field as set, and WriteProperties then rejects
        // it for the string fields.
        ContextOption = context;
        CreatedAtOption = createdAt;
        DescriptionOption = description;
        IdOption = id;
        StateOption = state;
        TargetUrlOption = targetUrl;
        UpdatedAtOption = updatedAt;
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
    [JsonPropertyName("context")]
    public string Context { get { return this.ContextOption; } set { this.ContextOption = new(value); } }

    /// <summary>
    /// Used to track the state of CreatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets CreatedAt
    /// </summary>
    [JsonPropertyName("created_at")]
    public DateTime? CreatedAt { get { return this.CreatedAtOption; } set { this.CreatedAtOption = new(value); } }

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
    /// Used to track the state of State
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> StateOption { get; private set; }

    /// <summary>
    /// Gets or Sets State
    /// </summary>
    [JsonPropertyName("state")]
    public string State { get { return this.StateOption; } set { this.StateOption = new(value); } }

    /// <summary>
    /// Used to track the state of TargetUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TargetUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets TargetUrl
    /// </summary>
    [JsonPropertyName("target_url")]
    public string TargetUrl { get { return this.TargetUrlOption; } set { this.TargetUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of UpdatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> UpdatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets UpdatedAt
    /// </summary>
    [JsonPropertyName("updated_at")]
    public DateTime? UpdatedAt { get { return this.UpdatedAtOption; } set { this.UpdatedAtOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Each line reads through the plain property. Appending a null string or a null DateTime?
        // or long? adds nothing, so a missing value prints as the bare label, for example "  Id:
        // ".
        StringBuilder sb = new StringBuilder();
        sb.Append("class CommitStatus {\n");
        sb.Append("  Context: ").Append(Context).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  State: ").Append(State).Append("\n");
        sb.Append("  TargetUrl: ").Append(TargetUrl).Append("\n");
        sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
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
        // Yields no results, so every instance passes DataAnnotations validation whatever its
        // field values are.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CommitStatus" />
/// </summary>
public class CommitStatusJsonConverter : JsonConverter<CommitStatus>
{
    /// <summary>
    /// The format to use to serialize CreatedAt
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// The format to use to serialize UpdatedAt
    /// </summary>
    public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="CommitStatus" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CommitStatus Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token lets the loop find its matching closing token and take
        // only this object's own properties. Property names inside nested objects or arrays sit
        // deeper and are passed over.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only an object or array start is accepted here; a string, number or null token at this
        // position throws JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Every Option starts at its default. A JSON property that never appears leaves its Option
        // unset, so the built object will not write that field back out.
        Client.Option<string> context = default;
        Client.Option<DateTime?> createdAt = default;
        Client.Option<string> description = default;
        Client.Option<long?> id = default;
        Client.Option<string> state = default;
        Client.Option<string> targetUrl = default;
        Client.Option<DateTime?> updatedAt = default;

        while (utf8JsonReader.Read())
        {
            // Starting at depth 0, the object's own closing brace is also at depth 0. A nested
            // object's closing brace is at depth 1, so it does not stop the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // This object's property names are one level deeper than its start token: the start is
            // at depth 0 and the names are at depth 1.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the property name to its value token, which the switch then reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "context":
                        // GetString returns null on a JSON null, giving a set Option with a null
                        // value that the checks after the loop reject. A non-string token such as
                        // a number makes GetString throw.
                        context = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "created_at":
                        // A JSON null becomes a set Option holding null. Any other token is parsed
                        // by the serializer with the caller's options, so reading does not use
                        // CreatedAtFormat.
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        // GetInt64 throws if the token is not a number or cannot be held in a
                        // long, for example 1.5.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "state":
                        state = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "target_url":
                        targetUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "updated_at":
                        updatedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unknown names are ignored. If their values are objects or arrays, the loop
                    // reads through those tokens, but their inner names are too deep to match.
                    default:
                        break;
                }
            }
        }

        // A property present with a null value, such as "id": null, throws ArgumentNullException
        // rather than JsonException. A property that is simply absent passes these checks.
        if (context.IsSet && context.Value == null)
            throw new ArgumentNullException(nameof(context), "Property is not nullable for class CommitStatus.");

        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class CommitStatus.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class CommitStatus.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class CommitStatus.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class CommitStatus.");

        if (targetUrl.IsSet && targetUrl.Value == null)
            throw new ArgumentNullException(nameof(targetUrl), "Property is not nullable for class CommitStatus.");

        if (updatedAt.IsSet && updatedAt.Value == null)
            throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class CommitStatus.");

        // The Options are passed on with their IsSet flags intact, so the presence recorded while
        // reading carries into the object.
        return new CommitStatus(context, createdAt, description, id, state, targetUrl, updatedAt);
    }

    /// <summary>
    /// Serializes a <see cref="CommitStatus" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitStatus"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CommitStatus commitStatus, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties writes no braces of its own; it needs an object already open on the
        // writer, which this method supplies.
        writer.WriteStartObject();

        WriteProperties(writer, commitStatus, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CommitStatus" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitStatus"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CommitStatus commitStatus, JsonSerializerOptions jsonSerializerOptions)
    {
        // All four string checks run before any property is written. A set-but-null string
        // therefore throws after Write has opened the object but before any field is emitted.
        if (commitStatus.ContextOption.IsSet && commitStatus.Context == null)
            throw new ArgumentNullException(nameof(commitStatus.Context), "Property is required for class CommitStatus.");

        if (commitStatus.DescriptionOption.IsSet && commitStatus.Description == null)
            throw new ArgumentNullException(nameof(commitStatus.Description), "Property is required for class CommitStatus.");

        if (commitStatus.StateOption.IsSet && commitStatus.State == null)
            throw new ArgumentNullException(nameof(commitStatus.State), "Property is required for class CommitStatus.");

        if (commitStatus.TargetUrlOption.IsSet && commitStatus.TargetUrl == null)
            throw new ArgumentNullException(nameof(commitStatus.TargetUrl), "Property is required for class CommitStatus.");

        // Unset fields are left out of the output entirely rather than written as JSON null.
        if (commitStatus.ContextOption.IsSet)
            writer.WriteString("context", commitStatus.Context);

        // Uses the static CreatedAtFormat with the invariant culture. The default pattern gives
        // seven fractional digits, then K: "Z" for UTC values, an offset such as +02:00 for local
        // values, and nothing for unspecified kinds. Changing the static format affects every
        // later write.
        if (commitStatus.CreatedAtOption.IsSet)
            writer.WriteString("created_at", commitStatus.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (commitStatus.DescriptionOption.IsSet)
            writer.WriteString("description", commitStatus.Description);

        // The id is written as a JSON number, not as a string.
        if (commitStatus.IdOption.IsSet)
            writer.WriteNumber("id", commitStatus.IdOption.Value!.Value);

        if (commitStatus.StateOption.IsSet)
            writer.WriteString("state", commitStatus.State);

        if (commitStatus.TargetUrlOption.IsSet)
            writer.WriteString("target_url", commitStatus.TargetUrl);

        // UpdatedAtFormat is a separate static from CreatedAtFormat, so the two timestamps can be
        // written in different patterns.
        if (commitStatus.UpdatedAtOption.IsSet)
            writer.WriteString("updated_at", commitStatus.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));
    }
}
