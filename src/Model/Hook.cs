/*
 * Holds a repository webhook's nine fields, each wrapped in a Client.Option so a field that was
 * never given can be told apart from one that was, and converts Hook to and from JSON.
 * HookJsonConverter.Read walks one JSON object, fills a local Option only for each recognised
 * top-level key, rejects keys that are present but null, and passes all nine Options to the
 * constructor. Write and WriteProperties go the other way and emit only the Options that are set.
 * Dates are written with two static, process-wide format strings, which Read never uses.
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
/// Hook a hook is a web hook when one repository changed
/// </summary>
public partial class Hook : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Hook" /> class.
    /// </summary>
    /// <param name="active">active</param>
    /// <param name="authorizationHeader">authorizationHeader</param>
    /// <param name="branchFilter">branchFilter</param>
    /// <param name="config">config</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="events">events</param>
    /// <param name="id">id</param>
    /// <param name="type">type</param>
    /// <param name="updatedAt">updatedAt</param>
    [JsonConstructor]
    public Hook(Client.Option<bool?> active = default, Client.Option<string> authorizationHeader = default, Client.Option<string> branchFilter = default, Client.Option<Dictionary<string, string>> config = default, Client.Option<DateTime?> createdAt = default, Client.Option<List<string>> events = default, Client.Option<long?> id = default, Client.Option<string> type = default, Client.Option<DateTime?> updatedAt = default)
    {
        // The constructor stores the Options as given, so an omitted parameter stays unset; the
        // property setters instead always wrap their value in a new Option, marking the field set
        // even when the value is null.
        ActiveOption = active;
        AuthorizationHeaderOption = authorizationHeader;
        BranchFilterOption = branchFilter;
        ConfigOption = config;
        CreatedAtOption = createdAt;
        EventsOption = events;
        IdOption = id;
        TypeOption = type;
        UpdatedAtOption = updatedAt;
    }

    /// <summary>
    /// Used to track the state of Active
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ActiveOption { get; private set; }

    /// <summary>
    /// Gets or Sets Active
    /// </summary>
    [JsonPropertyName("active")]
    public bool? Active { get { return this.ActiveOption; } set { this.ActiveOption = new(value); } }

    /// <summary>
    /// Used to track the state of AuthorizationHeader
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> AuthorizationHeaderOption { get; private set; }

    /// <summary>
    /// Gets or Sets AuthorizationHeader
    /// </summary>
    [JsonPropertyName("authorization_header")]
    public string AuthorizationHeader { get { return this.AuthorizationHeaderOption; } set { this.AuthorizationHeaderOption = new(value); } }

    /// <summary>
    /// Used to track the state of BranchFilter
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BranchFilterOption { get; private set; }

    /// <summary>
    /// Gets or Sets BranchFilter
    /// </summary>
    [JsonPropertyName("branch_filter")]
    public string BranchFilter { get { return this.BranchFilterOption; } set { this.BranchFilterOption = new(value); } }

    /// <summary>
    /// Used to track the state of Config
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Dictionary<string, string>> ConfigOption { get; private set; }

    /// <summary>
    /// Gets or Sets Config
    /// </summary>
    [JsonPropertyName("config")]
    public Dictionary<string, string> Config { get { return this.ConfigOption; } set { this.ConfigOption = new(value); } }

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
    /// Used to track the state of Events
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> EventsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Events
    /// </summary>
    [JsonPropertyName("events")]
    public List<string> Events { get { return this.EventsOption; } set { this.EventsOption = new(value); } }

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
        // Null values append nothing, leaving an empty field after the label. Config and Events go
        // through Append(object), which prints the collection's type name rather than its entries,
        // and the dates use the current culture's default DateTime format.
        StringBuilder sb = new StringBuilder();
        sb.Append("class Hook {\n");
        sb.Append("  Active: ").Append(Active).Append("\n");
        sb.Append("  AuthorizationHeader: ").Append(AuthorizationHeader).Append("\n");
        sb.Append("  BranchFilter: ").Append(BranchFilter).Append("\n");
        sb.Append("  Config: ").Append(Config).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  Events: ").Append(Events).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Type: ").Append(Type).Append("\n");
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
        // No rules are checked, so DataAnnotations validation of any Hook yields no errors.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="Hook" />
/// </summary>
public class HookJsonConverter : JsonConverter<Hook>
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
    /// Deserializes json to <see cref="Hook" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Hook Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token marks two things: its matching end token is at this same
        // depth, and its direct property names are one level deeper. For a top-level object at
        // depth 0, "id" is read at depth 1, while keys inside "config" sit at depth 2 and are
        // skipped by the property check.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // A starting array is accepted, but the properties of its element objects are two levels
        // deeper and never match the check below. Such input is read through to the closing
        // bracket and yields a Hook with no field set.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local keeps its default Option unless its key appears, which is what later lets the
        // null checks and the writer treat a missing key as unset.
        Client.Option<bool?> active = default;
        Client.Option<string> authorizationHeader = default;
        Client.Option<string> branchFilter = default;
        Client.Option<Dictionary<string, string>> config = default;
        Client.Option<DateTime?> createdAt = default;
        Client.Option<List<string>> events = default;
        Client.Option<long?> id = default;
        Client.Option<string> type = default;
        Client.Option<DateTime?> updatedAt = default;

        // The loop ends at the matching end token, or earlier if Read returns false because the
        // reader has no more data.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // An unknown key whose value is an object is not skipped. Its inner tokens pass
            // through this loop, but their property names are deeper than one level and their
            // closing brace is at the wrong depth to end the loop. For example, "extra": {"id": 5}
            // leaves id unset.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // This moves the reader onto the value token. Scalar reads leave it there.
                // JsonSerializer.Deserialize consumes a whole nested value and stops on its last
                // token, so the next loop Read continues after it.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "active":
                        // A JSON null is turned into a null bool? here instead of calling
                        // GetBoolean, which cannot read a Null token. The null is then rejected
                        // with ArgumentNullException after the loop.
                        active = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "authorization_header":
                        // GetString returns null for a Null token, and the null-forgiving operator
                        // only silences the compiler. A non-string token such as a number makes
                        // GetString throw InvalidOperationException.
                        authorizationHeader = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "branch_filter":
                        branchFilter = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "config":
                        // A JSON null makes Deserialize return null. The Option is then set but
                        // empty, and it is rejected after the loop.
                        config = new Client.Option<Dictionary<string, string>>(JsonSerializer.Deserialize<Dictionary<string, string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "created_at":
                        // The date is parsed by the serializer with the caller's options, not with
                        // CreatedAtFormat, so changing that format affects only what Write
                        // produces.
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "events":
                        events = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "id":
                        // GetInt64 throws FormatException when the number has a fractional part or
                        // falls outside the range of long.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "type":
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "updated_at":
                        updatedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unrecognised keys are ignored, so new server fields do not break
                    // deserialisation.
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object has been consumed, in declaration order.
        // When several fields are null, the first in this list, starting with active, names the
        // exception.
        if (active.IsSet && active.Value == null)
            throw new ArgumentNullException(nameof(active), "Property is not nullable for class Hook.");

        if (authorizationHeader.IsSet && authorizationHeader.Value == null)
            throw new ArgumentNullException(nameof(authorizationHeader), "Property is not nullable for class Hook.");

        if (branchFilter.IsSet && branchFilter.Value == null)
            throw new ArgumentNullException(nameof(branchFilter), "Property is not nullable for class Hook.");

        if (config.IsSet && config.Value == null)
            throw new ArgumentNullException(nameof(config), "Property is not nullable for class Hook.");

        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class Hook.");

        if (events.IsSet && events.Value == null)
            throw new ArgumentNullException(nameof(events), "Property is not nullable for class Hook.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Hook.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class Hook.");

        if (updatedAt.IsSet && updatedAt.Value == null)
            throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class Hook.");

        // Arguments are positional and must follow the constructor's parameter order. Unset
        // Options pass through unchanged, so the Hook still reports those fields as unset.
        return new Hook(active, authorizationHeader, branchFilter, config, createdAt, events, id, type, updatedAt);
    }

    /// <summary>
    /// Serializes a <see cref="Hook" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="hook"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Hook hook, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties writes no braces of its own. It is public, so another converter that has
        // already opened an object can reuse it to embed these fields.
        writer.WriteStartObject();

        WriteProperties(writer, hook, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Hook" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="hook"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Hook hook, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before any property is written. Only reference-type fields are
        // checked: a set but null Active, CreatedAt, Id or UpdatedAt reaches Nullable.Value below,
        // which throws InvalidOperationException.
        if (hook.AuthorizationHeaderOption.IsSet && hook.AuthorizationHeader == null)
            throw new ArgumentNullException(nameof(hook.AuthorizationHeader), "Property is required for class Hook.");

        if (hook.BranchFilterOption.IsSet && hook.BranchFilter == null)
            throw new ArgumentNullException(nameof(hook.BranchFilter), "Property is required for class Hook.");

        if (hook.ConfigOption.IsSet && hook.Config == null)
            throw new ArgumentNullException(nameof(hook.Config), "Property is required for class Hook.");

        if (hook.EventsOption.IsSet && hook.Events == null)
            throw new ArgumentNullException(nameof(hook.Events), "Property is required for class Hook.");

        if (hook.TypeOption.IsSet && hook.Type == null)
            throw new ArgumentNullException(nameof(hook.Type), "Property is required for class Hook.");

        if (hook.ActiveOption.IsSet)
            writer.WriteBoolean("active", hook.ActiveOption.Value!.Value);

        if (hook.AuthorizationHeaderOption.IsSet)
            writer.WriteString("authorization_header", hook.AuthorizationHeader);

        if (hook.BranchFilterOption.IsSet)
            writer.WriteString("branch_filter", hook.BranchFilter);

        if (hook.ConfigOption.IsSet)
        {
            // The collections are written through the caller's serializer options, so settings
            // such as a dictionary key policy apply here but not to the fixed property names.
            writer.WritePropertyName("config");
            JsonSerializer.Serialize(writer, hook.Config, jsonSerializerOptions);
        }

        if (hook.CreatedAtOption.IsSet)
            writer.WriteString("created_at", hook.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (hook.EventsOption.IsSet)
        {
            writer.WritePropertyName("events");
            JsonSerializer.Serialize(writer, hook.Events, jsonSerializerOptions);
        }

        // Id is written as a JSON number, matching the GetInt64 read in Read.
        if (hook.IdOption.IsSet)
            writer.WriteNumber("id", hook.IdOption.Value!.Value);

        if (hook.TypeOption.IsSet)
            writer.WriteString("type", hook.Type);

        // UpdatedAtFormat is a static setting shared by all Hook serialisations in the process, so
        // changing it affects every later Write.
        if (hook.UpdatedAtOption.IsSet)
            writer.WriteString("updated_at", hook.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));
    }
}
