/*
 * Holds the JSON fields of one workflow run and converts them by hand, keeping each in a
 * Client.Option so a missing key stays distinct from one that was read.
 * ActionWorkflowRunJsonConverter.Read scans only top-level keys, parses the two numeric fields as
 * 64-bit integers and the timestamps through JsonSerializer, then rejects JSON null for every
 * field except completed_at and conclusion before calling the constructor. Write wraps
 * WriteProperties in braces; WriteProperties checks the required strings first and then emits set
 * Options, writing an explicit JSON null for those same two fields. CompletedAtFormat and
 * StartedAtFormat are static and shared by all converter instances.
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
/// ActionWorkflowRun represents a run of a workflow
/// </summary>
public partial class ActionWorkflowRun : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionWorkflowRun" /> class.
    /// </summary>
    /// <param name="completedAt">completedAt</param>
    /// <param name="conclusion">conclusion</param>
    /// <param name="displayTitle">displayTitle</param>
    /// <param name="varEvent">varEvent</param>
    /// <param name="headBranch">headBranch</param>
    /// <param name="headSha">headSha</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="id">id</param>
    /// <param name="path">path</param>
    /// <param name="runNumber">runNumber</param>
    /// <param name="startedAt">startedAt</param>
    /// <param name="status">status</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public ActionWorkflowRun(Client.Option<DateTime?> completedAt = default, Client.Option<string> conclusion = default, Client.Option<string> displayTitle = default, Client.Option<string> varEvent = default, Client.Option<string> headBranch = default, Client.Option<string> headSha = default, Client.Option<string> htmlUrl = default, Client.Option<long?> id = default, Client.Option<string> path = default, Client.Option<long?> runNumber = default, Client.Option<DateTime?> startedAt = default, Client.Option<string> status = default, Client.Option<string> url = default)
    {
        // Copies the thirteen Options as passed; the parameter for the event field is varEvent
        // while the property and Option it fills are Event and EventOption. Read calls this with
        // its locals, so keys absent from the input keep the default Option they were declared
        // with.
        CompletedAtOption = completedAt;
        ConclusionOption = conclusion;
        DisplayTitleOption = displayTitle;
        EventOption = varEvent;
        HeadBranchOption = headBranch;
        HeadShaOption = headSha;
        HtmlUrlOption = htmlUrl;
        IdOption = id;
        PathOption = path;
        RunNumberOption = runNumber;
        StartedAtOption = startedAt;
        StatusOption = status;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of CompletedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CompletedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets CompletedAt
    /// </summary>
    [JsonPropertyName("completed_at")]
    public DateTime? CompletedAt { get { return this.CompletedAtOption; } set { this.CompletedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of Conclusion
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ConclusionOption { get; private set; }

    /// <summary>
    /// Gets or Sets Conclusion
    /// </summary>
    [JsonPropertyName("conclusion")]
    public string Conclusion { get { return this.ConclusionOption; } set { this.ConclusionOption = new(value); } }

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
    public Client.Option<long?> IdOption { get; private set; }

    /// <summary>
    /// Gets or Sets Id
    /// </summary>
    [JsonPropertyName("id")]
    public long? Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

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
    /// Used to track the state of StartedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> StartedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets StartedAt
    /// </summary>
    [JsonPropertyName("started_at")]
    public DateTime? StartedAt { get { return this.StartedAtOption; } set { this.StartedAtOption = new(value); } }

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
        // Lists every property on its own line in declaration order. Null values, including an
        // empty long? or DateTime?, append nothing and leave a bare label; the two dates are
        // formatted with the current culture, so this text can differ between machines and does
        // not match the output of WriteProperties.
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActionWorkflowRun {\n");
        sb.Append("  CompletedAt: ").Append(CompletedAt).Append("\n");
        sb.Append("  Conclusion: ").Append(Conclusion).Append("\n");
        sb.Append("  DisplayTitle: ").Append(DisplayTitle).Append("\n");
        sb.Append("  Event: ").Append(Event).Append("\n");
        sb.Append("  HeadBranch: ").Append(HeadBranch).Append("\n");
        sb.Append("  HeadSha: ").Append(HeadSha).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Path: ").Append(Path).Append("\n");
        sb.Append("  RunNumber: ").Append(RunNumber).Append("\n");
        sb.Append("  StartedAt: ").Append(StartedAt).Append("\n");
        sb.Append("  Status: ").Append(Status).Append("\n");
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
        // Returns an empty sequence, so validation through IValidatableObject reports no errors
        // for any instance; null rules are enforced only by the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="ActionWorkflowRun" />
/// </summary>
public class ActionWorkflowRunJsonConverter : JsonConverter<ActionWorkflowRun>
{
    /// <summary>
    /// The format to use to serialize CompletedAt
    /// </summary>
    public static string CompletedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// The format to use to serialize StartedAt
    /// </summary>
    public static string StartedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="ActionWorkflowRun" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ActionWorkflowRun Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth anchors two tests below: the loop ends on the close token at this
        // same depth, and keys are accepted only at exactly one level deeper. With the object
        // starting at depth 2 inside a larger document, its own keys are at depth 3 and keys of a
        // nested value at depth 4.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Throws JsonException before reading further when the reader is not on an opening brace
        // or bracket, for example when a run is given as a bare string or number.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // Saved because the reader's TokenType changes on every Read, and the exit test needs the
        // kind of the first token.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // One Option per known key, all starting as default; a repeated key is simply assigned
        // again, so the last occurrence wins.
        Client.Option<DateTime?> completedAt = default;
        Client.Option<string> conclusion = default;
        Client.Option<string> displayTitle = default;
        Client.Option<string> varEvent = default;
        Client.Option<string> headBranch = default;
        Client.Option<string> headSha = default;
        Client.Option<string> htmlUrl = default;
        Client.Option<long?> id = default;
        Client.Option<string> path = default;
        Client.Option<long?> runNumber = default;
        Client.Option<DateTime?> startedAt = default;
        Client.Option<string> status = default;
        Client.Option<string> url = default;

        // Every token passes through here once; values of unknown keys, and any nested objects or
        // arrays, are consumed by these iterations without being mapped.
        while (utf8JsonReader.Read())
        {
            // Only the close token at the starting depth ends the loop; a closing brace of a
            // nested value is deeper and is passed over.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // PropertyName tokens inside nested values fail the depth test, so a nested "id"
            // cannot overwrite the run's own id.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Steps from the key to its value; the cases read that single value token, or in
                // the date cases let JsonSerializer consume it.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "completed_at":
                        // A null token yields an Option holding null; unlike most fields,
                        // completed_at has no null check after the loop, so a null completion time
                        // survives into the instance. Other tokens are parsed by JsonSerializer
                        // under the caller's options, not with CompletedAtFormat.
                        completedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "conclusion":
                        // GetString maps a JSON null to null, which conclusion, also left out of
                        // the later checks, keeps; a non-string token makes GetString throw
                        // InvalidOperationException.
                        conclusion = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "display_title":
                        // For this and the remaining string fields a JSON null is stored the same
                        // way but then rejected with ArgumentNullException after the loop.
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
                    case "html_url":
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        // GetInt64 reads only integer numbers that fit in a long: 42 gives 42,
                        // while 12.5 or a value past 9223372036854775807 throws FormatException,
                        // and a quoted "42" throws InvalidOperationException because the token is
                        // a string. A JSON null becomes a null long? that the later check rejects.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "path":
                        path = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "run_number":
                        // Parsed the same way as id, so run_number must also be a whole number
                        // within the long range.
                        runNumber = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "started_at":
                        // Parsed like completed_at, but started_at is among the fields checked
                        // after the loop, so a null start time is rejected rather than kept.
                        startedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "status":
                        status = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unrecognised keys are dropped without error; the outer loop steps through
                    // their values.
                    default:
                        break;
                }
            }
        }

        // The null checks start with display_title; completed_at and conclusion are not among
        // them, so those two may be null in the returned instance. The checks run in this fixed
        // order after reading finishes, so when several fields are null the exception names the
        // first one here, and they throw ArgumentNullException rather than JsonException.
        if (displayTitle.IsSet && displayTitle.Value == null)
            throw new ArgumentNullException(nameof(displayTitle), "Property is not nullable for class ActionWorkflowRun.");

        if (varEvent.IsSet && varEvent.Value == null)
            throw new ArgumentNullException(nameof(varEvent), "Property is not nullable for class ActionWorkflowRun.");

        if (headBranch.IsSet && headBranch.Value == null)
            throw new ArgumentNullException(nameof(headBranch), "Property is not nullable for class ActionWorkflowRun.");

        if (headSha.IsSet && headSha.Value == null)
            throw new ArgumentNullException(nameof(headSha), "Property is not nullable for class ActionWorkflowRun.");

        if (htmlUrl.IsSet && htmlUrl.Value == null)
            throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class ActionWorkflowRun.");

        // id and run_number can only be null here if the JSON held null, since GetInt64 either
        // returns a number or throws.
        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class ActionWorkflowRun.");

        if (path.IsSet && path.Value == null)
            throw new ArgumentNullException(nameof(path), "Property is not nullable for class ActionWorkflowRun.");

        if (runNumber.IsSet && runNumber.Value == null)
            throw new ArgumentNullException(nameof(runNumber), "Property is not nullable for class ActionWorkflowRun.");

        if (startedAt.IsSet && startedAt.Value == null)
            throw new ArgumentNullException(nameof(startedAt), "Property is not nullable for class ActionWorkflowRun.");

        if (status.IsSet && status.Value == null)
            throw new ArgumentNullException(nameof(status), "Property is not nullable for class ActionWorkflowRun.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class ActionWorkflowRun.");

        // The constructor receives every Option, whether read or still default, exactly as
        // collected, in the parameter order ActionWorkflowRun declares.
        return new ActionWorkflowRun(completedAt, conclusion, displayTitle, varEvent, headBranch, headSha, htmlUrl, id, path, runNumber, startedAt, status, url);
    }

    /// <summary>
    /// Serializes a <see cref="ActionWorkflowRun" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionWorkflowRun"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionWorkflowRun actionWorkflowRun, JsonSerializerOptions jsonSerializerOptions)
    {
        // The braces belong to Write, so WriteProperties emits bare name/value pairs and must be
        // called only while the writer is inside an object.
        writer.WriteStartObject();

        WriteProperties(writer, actionWorkflowRun, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionWorkflowRun" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionWorkflowRun"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionWorkflowRun actionWorkflowRun, JsonSerializerOptions jsonSerializerOptions)
    {
        // Required strings are checked before any output, so a run whose DisplayTitle Option is
        // set but holds null fails with ArgumentNullException after the opening brace but before
        // any pair is written.
        if (actionWorkflowRun.DisplayTitleOption.IsSet && actionWorkflowRun.DisplayTitle == null)
            throw new ArgumentNullException(nameof(actionWorkflowRun.DisplayTitle), "Property is required for class ActionWorkflowRun.");

        if (actionWorkflowRun.EventOption.IsSet && actionWorkflowRun.Event == null)
            throw new ArgumentNullException(nameof(actionWorkflowRun.Event), "Property is required for class ActionWorkflowRun.");

        if (actionWorkflowRun.HeadBranchOption.IsSet && actionWorkflowRun.HeadBranch == null)
            throw new ArgumentNullException(nameof(actionWorkflowRun.HeadBranch), "Property is required for class ActionWorkflowRun.");

        if (actionWorkflowRun.HeadShaOption.IsSet && actionWorkflowRun.HeadSha == null)
            throw new ArgumentNullException(nameof(actionWorkflowRun.HeadSha), "Property is required for class ActionWorkflowRun.");

        if (actionWorkflowRun.HtmlUrlOption.IsSet && actionWorkflowRun.HtmlUrl == null)
            throw new ArgumentNullException(nameof(actionWorkflowRun.HtmlUrl), "Property is required for class ActionWorkflowRun.");

        if (actionWorkflowRun.PathOption.IsSet && actionWorkflowRun.Path == null)
            throw new ArgumentNullException(nameof(actionWorkflowRun.Path), "Property is required for class ActionWorkflowRun.");

        if (actionWorkflowRun.StatusOption.IsSet && actionWorkflowRun.Status == null)
            throw new ArgumentNullException(nameof(actionWorkflowRun.Status), "Property is required for class ActionWorkflowRun.");

        if (actionWorkflowRun.UrlOption.IsSet && actionWorkflowRun.Url == null)
            throw new ArgumentNullException(nameof(actionWorkflowRun.Url), "Property is required for class ActionWorkflowRun.");

        // Three outcomes here: the else binds to the inner if, so an unset Option writes nothing,
        // an Option holding null writes "completed_at": null, and a value is formatted with
        // CompletedAtFormat in the invariant culture.
        if (actionWorkflowRun.CompletedAtOption.IsSet)
            if (actionWorkflowRun.CompletedAtOption.Value != null)
                writer.WriteString("completed_at", actionWorkflowRun.CompletedAtOption.Value!.Value.ToString(CompletedAtFormat, System.Globalization.CultureInfo.InvariantCulture));
            else
                writer.WriteNull("completed_at");

        // Handled like completed_at: conclusion is written as a string when present and as an
        // explicit JSON null when its Option holds null.
        if (actionWorkflowRun.ConclusionOption.IsSet)
            if (actionWorkflowRun.ConclusionOption.Value != null)
                writer.WriteString("conclusion", actionWorkflowRun.Conclusion);
            else
                writer.WriteNull("conclusion");

        // The non-nullable strings were checked above, so each is written as a plain string
        // whenever its Option is set.
        if (actionWorkflowRun.DisplayTitleOption.IsSet)
            writer.WriteString("display_title", actionWorkflowRun.DisplayTitle);

        if (actionWorkflowRun.EventOption.IsSet)
            writer.WriteString("event", actionWorkflowRun.Event);

        if (actionWorkflowRun.HeadBranchOption.IsSet)
            writer.WriteString("head_branch", actionWorkflowRun.HeadBranch);

        if (actionWorkflowRun.HeadShaOption.IsSet)
            writer.WriteString("head_sha", actionWorkflowRun.HeadSha);

        if (actionWorkflowRun.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", actionWorkflowRun.HtmlUrl);

        // Written with WriteNumber, so id and run_number appear as JSON integers, matching the
        // GetInt64 parse in Read.
        if (actionWorkflowRun.IdOption.IsSet)
            writer.WriteNumber("id", actionWorkflowRun.IdOption.Value!.Value);

        if (actionWorkflowRun.PathOption.IsSet)
            writer.WriteString("path", actionWorkflowRun.Path);

        if (actionWorkflowRun.RunNumberOption.IsSet)
            writer.WriteNumber("run_number", actionWorkflowRun.RunNumberOption.Value!.Value);

        // started_at uses its own static format, StartedAtFormat, with the invariant culture;
        // changing either format property affects every later write by any converter instance, but
        // never how Read parses dates.
        if (actionWorkflowRun.StartedAtOption.IsSet)
            writer.WriteString("started_at", actionWorkflowRun.StartedAtOption.Value!.Value.ToString(StartedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (actionWorkflowRun.StatusOption.IsSet)
            writer.WriteString("status", actionWorkflowRun.Status);

        // The fixed order of these writes, not the order of keys in the input, decides the order
        // of keys in the output.
        if (actionWorkflowRun.UrlOption.IsSet)
            writer.WriteString("url", actionWorkflowRun.Url);
    }
}
