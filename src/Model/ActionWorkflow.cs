/*
 * Holds the JSON fields of a repository workflow, each wrapped in a Client.Option so that a key
 * that never appeared can be told apart from one that was read, and converts the type to and from
 * JSON by hand. ActionWorkflowJsonConverter.Read walks the reader token by token, collects each
 * known top-level key into a local Option, rejects any that arrived as JSON null, and passes all
 * eight to the constructor. Write opens an object and calls WriteProperties, which first rejects
 * required strings that are set but null and then emits only the Options that report IsSet. The
 * two date format strings are static, so one setting governs every converter instance.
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
/// ActionWorkflow represents a workflow of a repository
/// </summary>
public partial class ActionWorkflow : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionWorkflow" /> class.
    /// </summary>
    /// <param name="createdAt">createdAt</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="path">path</param>
    /// <param name="state">state</param>
    /// <param name="updatedAt">updatedAt</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public ActionWorkflow(Client.Option<DateTime?> createdAt = default, Client.Option<string> htmlUrl = default, Client.Option<string> id = default, Client.Option<string> name = default, Client.Option<string> path = default, Client.Option<string> state = default, Client.Option<DateTime?> updatedAt = default, Client.Option<string> url = default)
    {
        // Assigns each Option unchanged, keeping whatever state the caller built; Read passes its
        // locals here directly, so a key missing from the JSON arrives as the default Option it
        // was declared with. The public property setters, by contrast, wrap any assigned value,
        // null included, in a new Option.
        CreatedAtOption = createdAt;
        HtmlUrlOption = htmlUrl;
        IdOption = id;
        NameOption = name;
        PathOption = path;
        StateOption = state;
        UpdatedAtOption = updatedAt;
        UrlOption = url;
    }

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
    /// Used to track the state of HtmlUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> HtmlUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets HtmlUrl
    /// </summary>
    [JsonPropertyName("html_url")]
    public string HtmlUrl { get { return this.HtmlUrlOption; } set { this.HtmlUrlOption = new(value); } }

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
    /// Used to track the state of Path
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> PathOption { get; private set; }

    /// <summary>
    /// Gets or Sets Path
    /// </summary>
    [JsonPropertyName("path")]
    public string Path { get { return this.PathOption; } set { this.PathOption = new(value); } }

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
    /// Used to track the state of Url
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets Url
    /// </summary>
    [JsonPropertyName("url")]
    public string Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Builds one line per property in constructor order; StringBuilder.Append of a null string
        // or an empty DateTime? adds nothing, so a null property shows as a bare label. Dates here
        // use the current culture, unlike the fixed invariant format that WriteProperties uses.
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActionWorkflow {\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Path: ").Append(Path).Append("\n");
        sb.Append("  State: ").Append(State).Append("\n");
        sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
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
        // Yields no results, so DataAnnotations validation of this type always succeeds; the null
        // checks that do exist live in the converter's Read and WriteProperties.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="ActionWorkflow" />
/// </summary>
public class ActionWorkflowJsonConverter : JsonConverter<ActionWorkflow>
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
    /// Deserializes json to <see cref="ActionWorkflow" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ActionWorkflow Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Remembers the depth of the opening token so the loop can find its own closing token and
        // pick out only top-level keys. Example: for {"id":"7","x":{"id":"9"}} read from depth 0,
        // the outer "id" sits at depth 1 and is taken, while the inner "id" sits at depth 2 and is
        // passed over.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Any other current token, such as a bare string or number, is refused with JsonException
        // before anything is consumed.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local starts as the default Option and is replaced only when its key is met; if a
        // key appears twice, the later value overwrites the earlier one.
        Client.Option<DateTime?> createdAt = default;
        Client.Option<string> htmlUrl = default;
        Client.Option<string> id = default;
        Client.Option<string> name = default;
        Client.Option<string> path = default;
        Client.Option<string> state = default;
        Client.Option<DateTime?> updatedAt = default;
        Client.Option<string> url = default;

        // Advances one token at a time; tokens that are neither the matching close nor a top-level
        // key, such as values of unknown keys and everything nested inside them, fall through and
        // are skipped this way.
        while (utf8JsonReader.Read())
        {
            // The depth test matters: an EndObject that closes a nested object value sits deeper
            // than the starting token and must not stop the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves onto the value token so each case below reads the value that belongs to
                // this key; for an unknown key with an object value, the reader now stands on its
                // opening brace and the outer loop walks through its contents.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "created_at":
                        // A JSON null becomes an Option holding null, which the check after the
                        // loop turns into ArgumentNullException; any other token is handed to
                        // JsonSerializer with the caller's options, so incoming dates are not
                        // parsed with CreatedAtFormat, which only shapes output.
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "html_url":
                        // GetString returns null for a JSON null, so a null html_url is stored as
                        // an Option holding null and rejected after the loop; a number or other
                        // non-string token makes GetString throw InvalidOperationException.
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        id = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "path":
                        path = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "state":
                        state = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "updated_at":
                        updatedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown keys are ignored; their value token is left for the outer loop to
                    // step past.
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object has been read, in this fixed order rather
        // than document order, so when several keys were null the first one here names the
        // exception. They throw ArgumentNullException, not JsonException, which matters to callers
        // that catch only JSON errors.
        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class ActionWorkflow.");

        if (htmlUrl.IsSet && htmlUrl.Value == null)
            throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class ActionWorkflow.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class ActionWorkflow.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class ActionWorkflow.");

        if (path.IsSet && path.Value == null)
            throw new ArgumentNullException(nameof(path), "Property is not nullable for class ActionWorkflow.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class ActionWorkflow.");

        if (updatedAt.IsSet && updatedAt.Value == null)
            throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class ActionWorkflow.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class ActionWorkflow.");

        // Hands every Option to the constructor as collected, so a later Write can still tell
        // absent keys from present ones.
        return new ActionWorkflow(createdAt, htmlUrl, id, name, path, state, updatedAt, url);
    }

    /// <summary>
    /// Serializes a <see cref="ActionWorkflow" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionWorkflow"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionWorkflow actionWorkflow, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write owns the braces and WriteProperties only the name/value pairs, so WriteProperties
        // must always be called between a WriteStartObject and its WriteEndObject.
        writer.WriteStartObject();

        WriteProperties(writer, actionWorkflow, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionWorkflow" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionWorkflow"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionWorkflow actionWorkflow, JsonSerializerOptions jsonSerializerOptions)
    {
        // All required-string checks run before any property is written, so a failing instance
        // throws with no pairs from this call in the output, though Write has already emitted the
        // opening brace.
        if (actionWorkflow.HtmlUrlOption.IsSet && actionWorkflow.HtmlUrl == null)
            throw new ArgumentNullException(nameof(actionWorkflow.HtmlUrl), "Property is required for class ActionWorkflow.");

        if (actionWorkflow.IdOption.IsSet && actionWorkflow.Id == null)
            throw new ArgumentNullException(nameof(actionWorkflow.Id), "Property is required for class ActionWorkflow.");

        if (actionWorkflow.NameOption.IsSet && actionWorkflow.Name == null)
            throw new ArgumentNullException(nameof(actionWorkflow.Name), "Property is required for class ActionWorkflow.");

        if (actionWorkflow.PathOption.IsSet && actionWorkflow.Path == null)
            throw new ArgumentNullException(nameof(actionWorkflow.Path), "Property is required for class ActionWorkflow.");

        if (actionWorkflow.StateOption.IsSet && actionWorkflow.State == null)
            throw new ArgumentNullException(nameof(actionWorkflow.State), "Property is required for class ActionWorkflow.");

        if (actionWorkflow.UrlOption.IsSet && actionWorkflow.Url == null)
            throw new ArgumentNullException(nameof(actionWorkflow.Url), "Property is required for class ActionWorkflow.");

        // Dates are written as strings in CreatedAtFormat with the invariant culture, giving seven
        // fractional-second digits; the K specifier adds Z for a UTC value, the local offset for a
        // local one, and nothing for an unspecified kind.
        if (actionWorkflow.CreatedAtOption.IsSet)
            writer.WriteString("created_at", actionWorkflow.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        // Each remaining property is written only when its Option is set, in a fixed order that
        // follows the constructor rather than the order of the original input.
        if (actionWorkflow.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", actionWorkflow.HtmlUrl);

        if (actionWorkflow.IdOption.IsSet)
            writer.WriteString("id", actionWorkflow.Id);

        if (actionWorkflow.NameOption.IsSet)
            writer.WriteString("name", actionWorkflow.Name);

        if (actionWorkflow.PathOption.IsSet)
            writer.WriteString("path", actionWorkflow.Path);

        if (actionWorkflow.StateOption.IsSet)
            writer.WriteString("state", actionWorkflow.State);

        // Formatted like created_at but with UpdatedAtFormat, which can be changed separately.
        if (actionWorkflow.UpdatedAtOption.IsSet)
            writer.WriteString("updated_at", actionWorkflow.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (actionWorkflow.UrlOption.IsSet)
            writer.WriteString("url", actionWorkflow.Url);
    }
}
