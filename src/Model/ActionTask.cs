#nullable disable
using System;
using System.Data;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// A Json converter for type <see cref="ActionTask" />
/// </summary>
public class ActionTaskJsonConverter : JsonConverter<ActionTask>
{
    /// <summary>
    /// Used only when writing; Read parses dates through the serializer options, so changing this
    /// string does not change which dates are accepted. The property is static and settable, so a
    /// change applies to every ActionTask written in the process. "fffffff" always gives seven
    /// fractional digits, so a whole second ends in ".0000000". 'K' writes "Z" for UTC values, an
    /// offset such as "+02:00" for local ones, and nothing for unspecified ones.
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
    /// <summary>
    /// Same layout as CreatedAtFormat, and can be changed independently of the other two formats.
    /// </summary>
    public static string RunStartedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
    public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Starts only on an object or array token; anything else throws JsonException before any field
    /// is read. A property missing from the input leaves its option unset, and unknown names are
    /// ignored.
    /// </summary>
    public override ActionTask Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth lets the loop stop at the matching end token and pick out only this
        // object's own property names.
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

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

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names one level below the start belong to this object, so keys nested under an
            // unknown property cannot overwrite fields.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the property name onto its value, which the cases below read in
                // place.
                utf8JsonReader.Read();

                // A repeated key overwrites the earlier value, so the last occurrence wins.
                switch (propertyName)
                {
                    case "created_at":
                        // Parsed through the options, so any DateTime converter registered there
                        // decides which formats are accepted.
                        createdAt = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "display_title":
                        // GetString returns null for a JSON null token; that null is rejected
                        // after the loop with ArgumentNullException. A non-string token throws
                        // InvalidOperationException.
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
                        // GetInt64 throws for a non-number token, for fractions such as 1.5, and
                        // for values outside the long range, e.g. 9223372036854775808.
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
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object is consumed, so one null rejects the entire
        // object, while an absent property is accepted.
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
        writer.WriteStartObject();

        // If WriteProperties throws, the object start has already been written and the writer is
        // left mid-object.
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
        // All null checks run before any property is written, so a failed check emits no fields.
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

        // Set date and number options must hold a value, because .Value on an empty nullable
        // throws InvalidOperationException.
        if (actionTask.CreatedAtOption.IsSet)
            writer.WriteString("created_at", actionTask.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat));

        if (actionTask.DisplayTitleOption.IsSet)
            writer.WriteString("display_title", actionTask.DisplayTitle);

        if (actionTask.EventOption.IsSet)
            writer.WriteString("event", actionTask.Event);

        if (actionTask.HeadBranchOption.IsSet)
            writer.WriteString("head_branch", actionTask.HeadBranch);

        if (actionTask.HeadShaOption.IsSet)
            writer.WriteString("head_sha", actionTask.HeadSha);

        if (actionTask.IdOption.IsSet)
            writer.WriteNumber("id", actionTask.IdOption.Value!.Value);

        if (actionTask.NameOption.IsSet)
            writer.WriteString("name", actionTask.Name);

        if (actionTask.RunNumberOption.IsSet)
            writer.WriteNumber("run_number", actionTask.RunNumberOption.Value!.Value);

        if (actionTask.RunStartedAtOption.IsSet)
            writer.WriteString("run_started_at", actionTask.RunStartedAtOption.Value!.Value.ToString(RunStartedAtFormat));

        if (actionTask.StatusOption.IsSet)
            writer.WriteString("status", actionTask.Status);

        if (actionTask.UpdatedAtOption.IsSet)
            writer.WriteString("updated_at", actionTask.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat));

        if (actionTask.UrlOption.IsSet)
            writer.WriteString("url", actionTask.Url);

        if (actionTask.WorkflowIdOption.IsSet)
            writer.WriteString("workflow_id", actionTask.WorkflowId);
    }
}
