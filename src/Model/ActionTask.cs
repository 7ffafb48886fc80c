/*
 * Models one workflow run as a set of optional fields and converts it to and from JSON with
 * snake_case keys. Each field is held in a Client.Option, whose IsSet flag separates a key that
 * was never given from one that was. The public setters always wrap the assigned value in a new
 * Option, so assigning a property, even to null, marks it set. ActionTaskJsonConverter.Read walks
 * the top-level keys of an object, collects them into local options, throws on explicit nulls and
 * then calls the constructor. WriteProperties checks the string fields for null and emits only the
 * fields whose option is set, in a fixed order.
 */
#nullable disable
using System;
using System.Data;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mivaza.Net.Model;

/// <summary>
/// ActionTask represents a workflow run
/// </summary>
public partial class ActionTask : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionTask" /> class.
    /// </summary>
    /// <param name="createdAt">createdAt</param>
    /// <param name="displayTitle">displayTitle</param>
    /// <param name="varEvent">varEvent</param>
    /// <param name="headBranch">headBranch</param>
    /// <param name="headSha">headSha</param>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="runNumber">runNumber</param>
    /// <param name="runStartedAt">runStartedAt</param>
    /// <param name="status">status</param>
    /// <param name="updatedAt">updatedAt</param>
    /// <param name="url">url</param>
    /// <param name="workflowId">workflowId</param>
    [JsonConstructor]
    public ActionTask(Client.Option<DateTime?> createdAt = default, Client.Option<string> displayTitle = default, Client.Option<string> varEvent = default, Client.Option<string> headBranch = default, Client.Option<string> headSha = default, Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<long?> runNumber = default, Client.Option<DateTime?> runStartedAt = default, Client.Option<string> status = default, Client.Option<DateTime?> updatedAt = default, Client.Option<string> url = default, Client.Option<string> workflowId = default)
    {
        // Options are stored exactly as passed, without any null check, so an instance built here
        // can hold a set option whose value is null; Read rejects such values, and WriteProperties
        // checks them only for the string fields. A parameter left out stays at the default
        // Option, the same value Read keeps for a key it never saw.
        CreatedAtOption = createdAt;
        DisplayTitleOption = displayTitle;
        EventOption = varEvent;
        HeadBranchOption = headBranch;
        HeadShaOption = headSha;
        IdOption = id;
        NameOption = name;
        RunNumberOption = runNumber;
        RunStartedAtOption = runStartedAt;
        StatusOption = status;
        UpdatedAtOption = updatedAt;
        UrlOption = url;
        WorkflowIdOption = workflowId;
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
    /// Used to track the state of DisplayTitle
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DisplayTitleOption { get; private set; }

    /// <summary>
    /// Gets or Sets DisplayTitle
    /// </summary>
    [JsonPropertyName("display_title")]
    public string DisplayTitle { get { return this.DisplayTitleOption; } set { this.DisplayTitleOption = new(value); } }

    /// <summary>
    /// Used to track the state of Event
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> EventOption { get; private set; }

    /// <summary>
    /// Gets or Sets Event
    /// </summary>
    [JsonPropertyName("event")]
    public string Event { get { return this.EventOption; } set { this.EventOption = new(value); } }

    /// <summary>
    /// Used to track the state of HeadBranch
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> HeadBranchOption { get; private set; }

    /// <summary>
    /// Gets or Sets HeadBranch
    /// </summary>
    [JsonPropertyName("head_branch")]
    public string HeadBranch { get { return this.HeadBranchOption; } set { this.HeadBranchOption = new(value); } }

    /// <summary>
    /// Used to track the state of HeadSha
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> HeadShaOption { get; private set; }

    /// <summary>
    /// Gets or Sets HeadSha
    /// </summary>
    [JsonPropertyName("head_sha")]
    public string HeadSha { get { return this.HeadShaOption; } set { this.HeadShaOption = new(value); } }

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
    /// Used to track the state of RunNumber
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> RunNumberOption { get; private set; }

    /// <summary>
    /// Gets or Sets RunNumber
    /// </summary>
    [JsonPropertyName("run_number")]
    public long? RunNumber { get { return this.RunNumberOption; } set { this.RunNumberOption = new(value); } }

    /// <summary>
    /// Used to track the state of RunStartedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> RunStartedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets RunStartedAt
    /// </summary>
    [JsonPropertyName("run_started_at")]
    public DateTime? RunStartedAt { get { return this.RunStartedAtOption; } set { this.RunStartedAtOption = new(value); } }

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
    /// Used to track the state of WorkflowId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> WorkflowIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets WorkflowId
    /// </summary>
    [JsonPropertyName("workflow_id")]
    public string WorkflowId { get { return this.WorkflowIdOption; } set { this.WorkflowIdOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Builds a multi-line debug dump with one line per field, in constructor order; every
        // field line is printed whether or not its option is set.
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActionTask {\n");
        // StringBuilder.Append given a null value appends nothing, so a null field shows as its
        // label alone; dates here use DateTime's culture-dependent ToString, not the formats the
        // converter writes.
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  DisplayTitle: ").Append(DisplayTitle).Append("\n");
        sb.Append("  Event: ").Append(Event).Append("\n");
        sb.Append("  HeadBranch: ").Append(HeadBranch).Append("\n");
        sb.Append("  HeadSha: ").Append(HeadSha).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  RunNumber: ").Append(RunNumber).Append("\n");
        sb.Append("  RunStartedAt: ").Append(RunStartedAt).Append("\n");
        sb.Append("  Status: ").Append(Status).Append("\n");
        sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
        sb.Append("  WorkflowId: ").Append(WorkflowId).Append("\n");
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
        // Yields no results, so validation through IValidatableObject always passes for this type;
        // the non-null rules live only in the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="ActionTask" />
/// </summary>
public class ActionTaskJsonConverter : JsonConverter<ActionTask>
{
    /// <summary>
    /// These formats are used only by WriteProperties for the three date fields; Read ignores them
    /// and parses dates through JsonSerializer. They are static and settable, so a change affects
    /// every converter instance. The pattern writes seven fractional-second digits, and K adds Z
    /// for UTC values, the local offset for Local values and nothing for Unspecified ones.
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
    public static string RunStartedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
    public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Expects the reader to sit on the token that opens the value and stops once it reaches the
    /// matching closing token. Keys may arrive in any order; the instance is built only after the
    /// whole object has been consumed.
    /// </summary>
    public override ActionTask Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; every later test compares against it so that keys and
        // closers inside nested values are not mistaken for this object's own.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Anything other than an object or array opener, such as a bare string or number, is
        // rejected before any field is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // Kept so that the loop stops only at the closer that matches this opener.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each field starts as a default Option and is replaced only when its key is met, so keys
        // missing from the JSON stay unset in the built instance.
        Client.Option<DateTime?> createdAt = default;
        Client.Option<string> displayTitle = default;
        Client.Option<string> varEvent = default;
        Client.Option<string> headBranch = default;
        Client.Option<string> headSha = default;
        Client.Option<long?> id = default;
        Client.Option<string> name = default;
        Client.Option<long?> runNumber = default;
        Client.Option<DateTime?> runStartedAt = default;
        Client.Option<string> status = default;
        Client.Option<DateTime?> updatedAt = default;
        Client.Option<string> url = default;
        Client.Option<string> workflowId = default;

        // Visits every token after the opener, including those inside nested values, until the
        // matching closer is reached.
        while (utf8JsonReader.Read())
        {
            // An object ends at the EndObject whose depth equals the opener's; the EndObject of a
            // nested object has a greater depth and does not stop the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // When the value opens as an array, its elements are objects one level deeper, so
            // their keys sit at the opener's depth plus two and fail the key test below; reading
            // an array thus yields an instance with every field unset.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only keys exactly one level below the opener belong to this object: with the opener
            // at depth 0, its own keys report depth 1, while the keys of an object nested under an
            // unknown key report depth 2 and are skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                // The key is taken before advancing; Read then moves onto its value token, which
                // each case below reads from.
                string? propertyName = utf8JsonReader.GetString();
                utf8JsonReader.Read();

                // Matching is exact and case-sensitive; a repeated key overwrites the earlier
                // value, so the last occurrence wins.
                switch (propertyName)
                {
                    case "created_at":
                        // Dates go through JsonSerializer as non-nullable DateTime, so a JSON null
                        // here throws JsonException instead of reaching the null check after the
                        // loop; parsing follows the serializer's own date handling, not
                        // CreatedAtFormat.
                        createdAt = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "display_title":
                        // GetString returns null for a JSON null, which the check after the loop
                        // turns into an ArgumentNullException; a number or other non-string token
                        // makes GetString throw InvalidOperationException.
                        displayTitle = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "event":
                        varEvent = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "head_branch":
                        headBranch = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "head_sha":
                        headSha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        // A JSON null becomes a set option holding null and is rejected after the
                        // loop; a number that does not fit a long, such as 1.5 or
                        // 9223372036854775808, makes GetInt64 throw FormatException.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "run_number":
                        runNumber = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "run_started_at":
                        runStartedAt = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "status":
                        status = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "updated_at":
                        updatedAt = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "workflow_id":
                        workflowId = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown keys are ignored; their value token is left in place, and the loop
                    // walks through any nested content, whose keys fail the depth test.
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object is read: a key that was absent passes,
        // while a key given as JSON null throws ArgumentNullException naming the parameter.
        if (createdAt.IsSet)
            if (createdAt.Value == null)
                throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class ActionTask.");

        if (displayTitle.IsSet && displayTitle.Value == null)
            throw new ArgumentNullException(nameof(displayTitle), "Property is not nullable for class ActionTask.");

        if (varEvent.IsSet && varEvent.Value == null)
            throw new ArgumentNullException(nameof(varEvent), "Property is not nullable for class ActionTask.");

        if (headBranch.IsSet && headBranch.Value == null)
            throw new ArgumentNullException(nameof(headBranch), "Property is not nullable for class ActionTask.");

        if (headSha.IsSet && headSha.Value == null)
            throw new ArgumentNullException(nameof(headSha), "Property is not nullable for class ActionTask.");

        // A JSON null for id reaches this check and fails with ArgumentNullException rather than
        // JsonException.
        if (id.IsSet)
            if (id.Value == null)
                throw new ArgumentNullException(nameof(id), "Property is not nullable for class ActionTask.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class ActionTask.");

        if (runNumber.IsSet)
            if (runNumber.Value == null)
                throw new ArgumentNullException(nameof(runNumber), "Property is not nullable for class ActionTask.");

        if (runStartedAt.IsSet)
            if (runStartedAt.Value == null)
                throw new ArgumentNullException(nameof(runStartedAt), "Property is not nullable for class ActionTask.");

        if (status.IsSet && status.Value == null)
            throw new ArgumentNullException(nameof(status), "Property is not nullable for class ActionTask.");

        if (updatedAt.IsSet)
            if (updatedAt.Value == null)
                throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class ActionTask.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class ActionTask.");

        if (workflowId.IsSet && workflowId.Value == null)
            throw new ArgumentNullException(nameof(workflowId), "Property is not nullable for class ActionTask.");

        // Arguments are positional and several share the type Client.Option<string>, so reordering
        // them still compiles but moves values between fields.
        return new ActionTask(createdAt, displayTitle, varEvent, headBranch, headSha, id, name, runNumber, runStartedAt, status, updatedAt, url, workflowId);
    }

    /// <summary>
    /// Serializes a <see cref="ActionTask"/>
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionTask"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionTask actionTask, JsonSerializerOptions jsonSerializerOptions)
    {
        // Writes the braces itself and leaves the fields to WriteProperties, which is public and
        // writes no braces, so it can also add these fields into an object opened elsewhere.
        writer.WriteStartObject();

        WriteProperties(writer, actionTask, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionTask"/>
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionTask"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionTask actionTask, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before any property is written, so a failure leaves only the opening
        // brace from Write in the output. Only the string fields are checked; the number and date
        // fields rely on Value!.Value below, which throws InvalidOperationException if a set
        // option holds null.
        if (actionTask.DisplayTitleOption.IsSet && actionTask.DisplayTitle == null)
            throw new ArgumentNullException(nameof(actionTask.DisplayTitle), "Property is required for class ActionTask.");

        if (actionTask.EventOption.IsSet && actionTask.Event == null)
            throw new ArgumentNullException(nameof(actionTask.Event), "Property is required for class ActionTask.");

        if (actionTask.HeadBranchOption.IsSet && actionTask.HeadBranch == null)
            throw new ArgumentNullException(nameof(actionTask.HeadBranch), "Property is required for class ActionTask.");

        if (actionTask.HeadShaOption.IsSet && actionTask.HeadSha == null)
            throw new ArgumentNullException(nameof(actionTask.HeadSha), "Property is required for class ActionTask.");

        if (actionTask.NameOption.IsSet && actionTask.Name == null)
            throw new ArgumentNullException(nameof(actionTask.Name), "Property is required for class ActionTask.");

        if (actionTask.StatusOption.IsSet && actionTask.Status == null)
            throw new ArgumentNullException(nameof(actionTask.Status), "Property is required for class ActionTask.");

        if (actionTask.UrlOption.IsSet && actionTask.Url == null)
            throw new ArgumentNullException(nameof(actionTask.Url), "Property is required for class ActionTask.");

        if (actionTask.WorkflowIdOption.IsSet && actionTask.WorkflowId == null)
            throw new ArgumentNullException(nameof(actionTask.WorkflowId), "Property is required for class ActionTask.");

        // Written as a string using CreatedAtFormat and the invariant culture, so the text does
        // not depend on the machine's culture settings.
        if (actionTask.CreatedAtOption.IsSet)
            writer.WriteString("created_at", actionTask.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (actionTask.DisplayTitleOption.IsSet)
            writer.WriteString("display_title", actionTask.DisplayTitle);

        if (actionTask.EventOption.IsSet)
            writer.WriteString("event", actionTask.Event);

        if (actionTask.HeadBranchOption.IsSet)
            writer.WriteString("head_branch", actionTask.HeadBranch);

        if (actionTask.HeadShaOption.IsSet)
            writer.WriteString("head_sha", actionTask.HeadSha);

        // Ids are written as JSON numbers, matching the GetInt64 path in Read.
        if (actionTask.IdOption.IsSet)
            writer.WriteNumber("id", actionTask.IdOption.Value!.Value);

        if (actionTask.NameOption.IsSet)
            writer.WriteString("name", actionTask.Name);

        if (actionTask.RunNumberOption.IsSet)
            writer.WriteNumber("run_number", actionTask.RunNumberOption.Value!.Value);

        // Uses RunStartedAtFormat, formatted the same way as created_at.
        if (actionTask.RunStartedAtOption.IsSet)
            writer.WriteString("run_started_at", actionTask.RunStartedAtOption.Value!.Value.ToString(RunStartedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (actionTask.StatusOption.IsSet)
            writer.WriteString("status", actionTask.Status);

        if (actionTask.UpdatedAtOption.IsSet)
            writer.WriteString("updated_at", actionTask.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (actionTask.UrlOption.IsSet)
            writer.WriteString("url", actionTask.Url);

        // Properties come out in this fixed order regardless of the order they were read in, and
        // fields whose option is unset are left out entirely.
        if (actionTask.WorkflowIdOption.IsSet)
            writer.WriteString("workflow_id", actionTask.WorkflowId);
    }
}
