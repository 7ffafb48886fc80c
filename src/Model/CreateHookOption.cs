/*
 * Models a request object with a required string-to-string map config and a required string type,
 * plus an optional active flag, authorization header, branch filter and list of event names, and
 * converts it to and from JSON. Each optional field lives in a Client.Option that records whether
 * it was given. Read fills local Options as keys appear, checks them and hands them to the
 * constructor; WriteProperties writes an optional key only when its Option is set. Config and
 * events are read and written through JsonSerializer with the caller's options, so those settings
 * apply to their contents.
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
/// CreateHookOption options when create a hook
/// </summary>
public partial class CreateHookOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateHookOption" /> class.
    /// </summary>
    /// <param name="config">config</param>
    /// <param name="type">type</param>
    /// <param name="active">active</param>
    /// <param name="authorizationHeader">authorizationHeader</param>
    /// <param name="branchFilter">branchFilter</param>
    /// <param name="events">events</param>
    [JsonConstructor]
    public CreateHookOption(Dictionary<string, string> config, string type, Client.Option<bool?> active = default, Client.Option<string> authorizationHeader = default, Client.Option<string> branchFilter = default, Client.Option<List<string>> events = default)
    {
        // Config and type are stored as given, without null checks; WriteProperties is where a
        // null in either is rejected.
        Config = config;
        Type = type;
        // Each optional argument left at its default stays unset and is omitted from the JSON
        // output.
        ActiveOption = active;
        AuthorizationHeaderOption = authorizationHeader;
        BranchFilterOption = branchFilter;
        EventsOption = events;
    }

    /// <summary>
    /// Gets or Sets Config
    /// </summary>
    [JsonPropertyName("config")]
    public Dictionary<string, string> Config { get; set; }

    /// <summary>
    /// Gets or Sets Type
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get; set; }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateHookOption {\n");
        // Config and Events are appended through their own ToString, which for Dictionary and List
        // prints the type name rather than the entries; the authorization header is printed in
        // full.
        sb.Append("  Config: ").Append(Config).Append("\n");
        sb.Append("  Type: ").Append(Type).Append("\n");
        sb.Append("  Active: ").Append(Active).Append("\n");
        sb.Append("  AuthorizationHeader: ").Append(AuthorizationHeader).Append("\n");
        sb.Append("  BranchFilter: ").Append(BranchFilter).Append("\n");
        sb.Append("  Events: ").Append(Events).Append("\n");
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
        // No rules are declared here, so any caller gets an empty sequence.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateHookOption" />
/// </summary>
public class CreateHookOptionJsonConverter : JsonConverter<CreateHookOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateHookOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateHookOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Recorded so the loop reads only direct properties and stops at this object's own closing
        // token.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // A value that is not an object or array fails at once with JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // All six start unset; a key that never appears leaves its Option unset, which the checks
        // below treat differently from a JSON null.
        Client.Option<Dictionary<string, string>> config = default;
        Client.Option<string> type = default;
        Client.Option<bool?> active = default;
        Client.Option<string> authorizationHeader = default;
        Client.Option<string> branchFilter = default;
        Client.Option<List<string>> events = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // A property name one level below the start belongs to this object; names inside
            // nested values such as config fail this test.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves to the value token so each case reads the value, not the name.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "config":
                        // Deserialize consumes the whole config object and leaves the reader on
                        // its closing brace, so the outer loop resumes after it; a JSON null
                        // yields a null dictionary, which is rejected below.
                        config = new Client.Option<Dictionary<string, string>>(JsonSerializer.Deserialize<Dictionary<string, string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "type":
                        // GetString throws for a non-string token and returns null for a JSON
                        // null.
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "active":
                        // A JSON null becomes a set Option holding null, which the active check
                        // below rejects; a non-boolean token makes GetBoolean throw
                        // InvalidOperationException.
                        active = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "authorization_header":
                        authorizationHeader = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "branch_filter":
                        branchFilter = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "events":
                        // Like config, the event list is deserialized whole with the caller's
                        // options.
                        events = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unrecognized keys are skipped without error.
                    default:
                        break;
                }
            }
        }

        // Config and type must both appear; for example, an input with only "type" fails here with
        // ArgumentException naming config.
        if (!config.IsSet)
            throw new ArgumentException("Property is required for class CreateHookOption.", nameof(config));

        if (!type.IsSet)
            throw new ArgumentException("Property is required for class CreateHookOption.", nameof(type));

        // A required key that appears as JSON null fails with ArgumentNullException instead.
        if (config.IsSet && config.Value == null)
            throw new ArgumentNullException(nameof(config), "Property is not nullable for class CreateHookOption.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class CreateHookOption.");

        // Optional keys may be absent, but any that appears as an explicit null is rejected, so
        // "active": null fails even though omitting active succeeds.
        if (active.IsSet && active.Value == null)
            throw new ArgumentNullException(nameof(active), "Property is not nullable for class CreateHookOption.");

        if (authorizationHeader.IsSet && authorizationHeader.Value == null)
            throw new ArgumentNullException(nameof(authorizationHeader), "Property is not nullable for class CreateHookOption.");

        if (branchFilter.IsSet && branchFilter.Value == null)
            throw new ArgumentNullException(nameof(branchFilter), "Property is not nullable for class CreateHookOption.");

        if (events.IsSet && events.Value == null)
            throw new ArgumentNullException(nameof(events), "Property is not nullable for class CreateHookOption.");

        // The optional Options are passed through unchanged so the new object keeps track of which
        // keys were present.
        return new CreateHookOption(config.Value!, type.Value!, active, authorizationHeader, branchFilter, events);
    }

    /// <summary>
    /// Serializes a <see cref="CreateHookOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createHookOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateHookOption createHookOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createHookOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateHookOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createHookOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateHookOption createHookOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before the first property is written, so a failed check produces no
        // property output.
        if (createHookOption.Config == null)
            throw new ArgumentNullException(nameof(createHookOption.Config), "Property is required for class CreateHookOption.");

        if (createHookOption.Type == null)
            throw new ArgumentNullException(nameof(createHookOption.Type), "Property is required for class CreateHookOption.");

        // Setting an optional string or list property to null still marks it set, because each
        // setter wraps the value in a new Option; those cases are rejected here.
        if (createHookOption.AuthorizationHeaderOption.IsSet && createHookOption.AuthorizationHeader == null)
            throw new ArgumentNullException(nameof(createHookOption.AuthorizationHeader), "Property is required for class CreateHookOption.");

        if (createHookOption.BranchFilterOption.IsSet && createHookOption.BranchFilter == null)
            throw new ArgumentNullException(nameof(createHookOption.BranchFilter), "Property is required for class CreateHookOption.");

        if (createHookOption.EventsOption.IsSet && createHookOption.Events == null)
            throw new ArgumentNullException(nameof(createHookOption.Events), "Property is required for class CreateHookOption.");

        // Config goes through JsonSerializer so the map is written as a nested JSON object using
        // the caller's options.
        writer.WritePropertyName("config");
        JsonSerializer.Serialize(writer, createHookOption.Config, jsonSerializerOptions);

        writer.WriteString("type", createHookOption.Type);

        // Active is written only when set, as a JSON true or false taken from the nullable's
        // value.
        if (createHookOption.ActiveOption.IsSet)
            writer.WriteBoolean("active", createHookOption.ActiveOption.Value!.Value);

        if (createHookOption.AuthorizationHeaderOption.IsSet)
            writer.WriteString("authorization_header", createHookOption.AuthorizationHeader);

        if (createHookOption.BranchFilterOption.IsSet)
            writer.WriteString("branch_filter", createHookOption.BranchFilter);

        // Events, when set, is written as a JSON array of strings after its property name.
        if (createHookOption.EventsOption.IsSet)
        {
            writer.WritePropertyName("events");
            JsonSerializer.Serialize(writer, createHookOption.Events, jsonSerializerOptions);
        }
    }
}
