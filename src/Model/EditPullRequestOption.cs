/*
 * Converts a set of optional pull-request edit fields to and from JSON, writing only the fields
 * that a caller set. Each field lives in a Client.Option wrapper. The public property reads
 * through that wrapper, and its setter replaces it with a new, set Option, so even assigning null
 * counts as set. EditPullRequestOptionJsonConverter.Read walks the top-level keys of one JSON
 * object, fills one local Option per recognised key, rejects any key sent as null and passes the
 * Options to the constructor. Write opens an object and calls WriteProperties, which first rejects
 * set-but-null reference fields and then writes each set field under its snake_case key.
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
/// EditPullRequestOption options when modify pull request
/// </summary>
public partial class EditPullRequestOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EditPullRequestOption" /> class.
    /// </summary>
    /// <param name="allowMaintainerEdit">allowMaintainerEdit</param>
    /// <param name="assignee">assignee</param>
    /// <param name="assignees">assignees</param>
    /// <param name="varBase">varBase</param>
    /// <param name="body">body</param>
    /// <param name="dueDate">dueDate</param>
    /// <param name="labels">labels</param>
    /// <param name="milestone">milestone</param>
    /// <param name="state">state</param>
    /// <param name="title">title</param>
    /// <param name="unsetDueDate">unsetDueDate</param>
    [JsonConstructor]
    public EditPullRequestOption(Client.Option<bool?> allowMaintainerEdit = default, Client.Option<string> assignee = default, Client.Option<List<string>> assignees = default, Client.Option<string> varBase = default, Client.Option<string> body = default, Client.Option<DateTime?> dueDate = default, Client.Option<List<long>> labels = default, Client.Option<long?> milestone = default, Client.Option<string> state = default, Client.Option<string> title = default, Client.Option<bool?> unsetDueDate = default)
    {
        // Options are stored exactly as passed, so an argument left at default stays unset and
        // WriteProperties leaves out its key. The property setters differ: they always wrap the
        // value in a new, set Option. Read relies on this to pass through only the keys that
        // appeared in the JSON.
        AllowMaintainerEditOption = allowMaintainerEdit;
        AssigneeOption = assignee;
        AssigneesOption = assignees;
        BaseOption = varBase;
        BodyOption = body;
        DueDateOption = dueDate;
        LabelsOption = labels;
        MilestoneOption = milestone;
        StateOption = state;
        TitleOption = title;
        UnsetDueDateOption = unsetDueDate;
    }

    /// <summary>
    /// Used to track the state of AllowMaintainerEdit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AllowMaintainerEditOption { get; private set; }

    /// <summary>
    /// Gets or Sets AllowMaintainerEdit
    /// </summary>
    [JsonPropertyName("allow_maintainer_edit")]
    public bool? AllowMaintainerEdit { get { return this.AllowMaintainerEditOption; } set { this.AllowMaintainerEditOption = new(value); } }

    /// <summary>
    /// Used to track the state of Assignee
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> AssigneeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Assignee
    /// </summary>
    [JsonPropertyName("assignee")]
    public string Assignee { get { return this.AssigneeOption; } set { this.AssigneeOption = new(value); } }

    /// <summary>
    /// Used to track the state of Assignees
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> AssigneesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Assignees
    /// </summary>
    [JsonPropertyName("assignees")]
    public List<string> Assignees { get { return this.AssigneesOption; } set { this.AssigneesOption = new(value); } }

    /// <summary>
    /// Used to track the state of Base
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BaseOption { get; private set; }

    /// <summary>
    /// Gets or Sets Base
    /// </summary>
    [JsonPropertyName("base")]
    public string Base { get { return this.BaseOption; } set { this.BaseOption = new(value); } }

    /// <summary>
    /// Used to track the state of Body
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BodyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Body
    /// </summary>
    [JsonPropertyName("body")]
    public string Body { get { return this.BodyOption; } set { this.BodyOption = new(value); } }

    /// <summary>
    /// Used to track the state of DueDate
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> DueDateOption { get; private set; }

    /// <summary>
    /// Gets or Sets DueDate
    /// </summary>
    [JsonPropertyName("due_date")]
    public DateTime? DueDate { get { return this.DueDateOption; } set { this.DueDateOption = new(value); } }

    /// <summary>
    /// Used to track the state of Labels
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<long>> LabelsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Labels
    /// </summary>
    [JsonPropertyName("labels")]
    public List<long> Labels { get { return this.LabelsOption; } set { this.LabelsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Milestone
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> MilestoneOption { get; private set; }

    /// <summary>
    /// Gets or Sets Milestone
    /// </summary>
    [JsonPropertyName("milestone")]
    public long? Milestone { get { return this.MilestoneOption; } set { this.MilestoneOption = new(value); } }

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
    /// Used to track the state of Title
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TitleOption { get; private set; }

    /// <summary>
    /// Gets or Sets Title
    /// </summary>
    [JsonPropertyName("title")]
    public string Title { get { return this.TitleOption; } set { this.TitleOption = new(value); } }

    /// <summary>
    /// Used to track the state of UnsetDueDate
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> UnsetDueDateOption { get; private set; }

    /// <summary>
    /// Gets or Sets UnsetDueDate
    /// </summary>
    [JsonPropertyName("unset_due_date")]
    public bool? UnsetDueDate { get { return this.UnsetDueDateOption; } set { this.UnsetDueDateOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Each line shows the value through the plain property, and a null value adds nothing
        // after the colon. The two lists go through StringBuilder.Append(object), so they print
        // List<T>.ToString(), which is the type name, not the items.
        StringBuilder sb = new StringBuilder();
        sb.Append("class EditPullRequestOption {\n");
        sb.Append("  AllowMaintainerEdit: ").Append(AllowMaintainerEdit).Append("\n");
        sb.Append("  Assignee: ").Append(Assignee).Append("\n");
        sb.Append("  Assignees: ").Append(Assignees).Append("\n");
        sb.Append("  Base: ").Append(Base).Append("\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        sb.Append("  DueDate: ").Append(DueDate).Append("\n");
        sb.Append("  Labels: ").Append(Labels).Append("\n");
        sb.Append("  Milestone: ").Append(Milestone).Append("\n");
        sb.Append("  State: ").Append(State).Append("\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
        sb.Append("  UnsetDueDate: ").Append(UnsetDueDate).Append("\n");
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
        // No rules are checked, so validating any instance yields no results; the only null checks
        // are in the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="EditPullRequestOption" />
/// </summary>
public class EditPullRequestOptionJsonConverter : JsonConverter<EditPullRequestOption>
{
    /// <summary>
    /// The format to use to serialize DueDate
    /// </summary>
    public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="EditPullRequestOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override EditPullRequestOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is the reference for both the end-of-object test and the
        // top-level key filter below.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only an object or array start is accepted. A scalar or null token at this position
        // raises JsonException before anything is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // Remembered so the loop knows whether an EndObject or an EndArray closes the value it
        // started on.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local starts as a default Option. A key absent from the JSON leaves its local
        // untouched, so IsSet can tell a key that was sent from one that never appeared.
        Client.Option<bool?> allowMaintainerEdit = default;
        Client.Option<string> assignee = default;
        Client.Option<List<string>> assignees = default;
        Client.Option<string> varBase = default;
        Client.Option<string> body = default;
        Client.Option<DateTime?> dueDate = default;
        Client.Option<List<long>> labels = default;
        Client.Option<long?> milestone = default;
        Client.Option<string> state = default;
        Client.Option<string> title = default;
        Client.Option<bool?> unsetDueDate = default;

        while (utf8JsonReader.Read())
        {
            // Stops at the EndObject whose depth equals the opening depth. Closing tokens of
            // nested objects or arrays sit deeper and do not end the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // For an array start, the loop runs to the matching EndArray. Keys inside array
            // elements sit two levels deeper and fail the filter below, so an array input yields
            // an instance with no field set.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names exactly one level below the opening token count. This keeps keys inside
            // nested values, such as an unknown key whose value is an object, from being taken as
            // fields of this type.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves the reader from the key onto its value token, which each case then reads.
                // For a list value this is the StartArray that JsonSerializer.Deserialize
                // consumes.
                utf8JsonReader.Read();

                // A repeated key overwrites the earlier Option, so the last occurrence wins.
                // Matching is an exact, case-sensitive string switch.
                switch (propertyName)
                {
                    case "allow_maintainer_edit":
                        // A JSON null becomes a set Option holding null, which the check after the
                        // loop turns into ArgumentNullException. Any token other than true, false
                        // or null makes GetBoolean throw InvalidOperationException.
                        allowMaintainerEdit = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "assignee":
                        // GetString returns null for a JSON null token, so a null assignee is
                        // stored as set and then rejected after the loop; the ! operator does not
                        // change that.
                        assignee = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "assignees":
                        // The array is deserialized with the caller's serializer options. A JSON
                        // null gives a null list, which is rejected after the loop like any other
                        // null.
                        assignees = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "base":
                        varBase = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "body":
                        body = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "due_date":
                        // Parsing uses the serializer's DateTime handling with the given options,
                        // not DueDateFormat. The written format and the accepted read format are
                        // therefore set in different places.
                        dueDate = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "labels":
                        labels = new Client.Option<List<long>>(JsonSerializer.Deserialize<List<long>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "milestone":
                        // The number must fit a signed 64-bit integer. GetInt64 throws
                        // FormatException for a value outside that range or one with a fraction.
                        milestone = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "state":
                        state = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "unset_due_date":
                        unsetDueDate = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    // Unrecognised keys are ignored. Their values are passed over by the loop's
                    // depth checks rather than skipped explicitly.
                    default:
                        break;
                }
            }
        }

        // Every field, value-typed ones included, refuses an explicit JSON null. A set Option
        // whose value is null throws ArgumentNullException naming the local, while a key that was
        // never sent passes.
        if (allowMaintainerEdit.IsSet && allowMaintainerEdit.Value == null)
            throw new ArgumentNullException(nameof(allowMaintainerEdit), "Property is not nullable for class EditPullRequestOption.");

        if (assignee.IsSet && assignee.Value == null)
            throw new ArgumentNullException(nameof(assignee), "Property is not nullable for class EditPullRequestOption.");

        if (assignees.IsSet && assignees.Value == null)
            throw new ArgumentNullException(nameof(assignees), "Property is not nullable for class EditPullRequestOption.");

        if (varBase.IsSet && varBase.Value == null)
            throw new ArgumentNullException(nameof(varBase), "Property is not nullable for class EditPullRequestOption.");

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class EditPullRequestOption.");

        if (dueDate.IsSet && dueDate.Value == null)
            throw new ArgumentNullException(nameof(dueDate), "Property is not nullable for class EditPullRequestOption.");

        if (labels.IsSet && labels.Value == null)
            throw new ArgumentNullException(nameof(labels), "Property is not nullable for class EditPullRequestOption.");

        if (milestone.IsSet && milestone.Value == null)
            throw new ArgumentNullException(nameof(milestone), "Property is not nullable for class EditPullRequestOption.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class EditPullRequestOption.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class EditPullRequestOption.");

        if (unsetDueDate.IsSet && unsetDueDate.Value == null)
            throw new ArgumentNullException(nameof(unsetDueDate), "Property is not nullable for class EditPullRequestOption.");

        // Handing the Options to the constructor keeps their set or unset state, so serializing
        // the result again writes back only the keys that were read.
        return new EditPullRequestOption(allowMaintainerEdit, assignee, assignees, varBase, body, dueDate, labels, milestone, state, title, unsetDueDate);
    }

    /// <summary>
    /// Serializes a <see cref="EditPullRequestOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editPullRequestOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, EditPullRequestOption editPullRequestOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write adds the enclosing braces. WriteProperties is public and writes only the members,
        // so it can also add these keys inside an object that another writer has already opened.
        writer.WriteStartObject();

        WriteProperties(writer, editPullRequestOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="EditPullRequestOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editPullRequestOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, EditPullRequestOption editPullRequestOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // These checks cover only the reference-typed fields and all run before any key is
        // written. A set-but-null string or list therefore throws before this call has written
        // anything.
        if (editPullRequestOption.AssigneeOption.IsSet && editPullRequestOption.Assignee == null)
            throw new ArgumentNullException(nameof(editPullRequestOption.Assignee), "Property is required for class EditPullRequestOption.");

        if (editPullRequestOption.AssigneesOption.IsSet && editPullRequestOption.Assignees == null)
            throw new ArgumentNullException(nameof(editPullRequestOption.Assignees), "Property is required for class EditPullRequestOption.");

        if (editPullRequestOption.BaseOption.IsSet && editPullRequestOption.Base == null)
            throw new ArgumentNullException(nameof(editPullRequestOption.Base), "Property is required for class EditPullRequestOption.");

        if (editPullRequestOption.BodyOption.IsSet && editPullRequestOption.Body == null)
            throw new ArgumentNullException(nameof(editPullRequestOption.Body), "Property is required for class EditPullRequestOption.");

        if (editPullRequestOption.LabelsOption.IsSet && editPullRequestOption.Labels == null)
            throw new ArgumentNullException(nameof(editPullRequestOption.Labels), "Property is required for class EditPullRequestOption.");

        if (editPullRequestOption.StateOption.IsSet && editPullRequestOption.State == null)
            throw new ArgumentNullException(nameof(editPullRequestOption.State), "Property is required for class EditPullRequestOption.");

        if (editPullRequestOption.TitleOption.IsSet && editPullRequestOption.Title == null)
            throw new ArgumentNullException(nameof(editPullRequestOption.Title), "Property is required for class EditPullRequestOption.");

        // The value-typed fields have no check above. A set Option holding null reaches
        // Nullable.Value here, which throws InvalidOperationException; otherwise the plain bool is
        // written.
        if (editPullRequestOption.AllowMaintainerEditOption.IsSet)
            writer.WriteBoolean("allow_maintainer_edit", editPullRequestOption.AllowMaintainerEditOption.Value!.Value);

        if (editPullRequestOption.AssigneeOption.IsSet)
            writer.WriteString("assignee", editPullRequestOption.Assignee);

        // Lists go through JsonSerializer with the caller's options, so element formatting follows
        // those options. The string fields use WriteString directly.
        if (editPullRequestOption.AssigneesOption.IsSet)
        {
            writer.WritePropertyName("assignees");
            JsonSerializer.Serialize(writer, editPullRequestOption.Assignees, jsonSerializerOptions);
        }

        if (editPullRequestOption.BaseOption.IsSet)
            writer.WriteString("base", editPullRequestOption.Base);

        if (editPullRequestOption.BodyOption.IsSet)
            writer.WriteString("body", editPullRequestOption.Body);

        // The due date is formatted with the static DueDateFormat and the invariant culture. The
        // result has seven fractional digits, and K adds Z for a UTC value, an offset such as
        // +02:00 for a local one, and nothing for an unspecified one.
        if (editPullRequestOption.DueDateOption.IsSet)
            writer.WriteString("due_date", editPullRequestOption.DueDateOption.Value!.Value.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (editPullRequestOption.LabelsOption.IsSet)
        {
            writer.WritePropertyName("labels");
            JsonSerializer.Serialize(writer, editPullRequestOption.Labels, jsonSerializerOptions);
        }

        // Written as a JSON number from the long value, so the full 64-bit range is kept. A set
        // Option holding null throws here, as with the booleans.
        if (editPullRequestOption.MilestoneOption.IsSet)
            writer.WriteNumber("milestone", editPullRequestOption.MilestoneOption.Value!.Value);

        if (editPullRequestOption.StateOption.IsSet)
            writer.WriteString("state", editPullRequestOption.State);

        if (editPullRequestOption.TitleOption.IsSet)
            writer.WriteString("title", editPullRequestOption.Title);

        // Keys come out in this fixed order whatever order they were read or set in, and unset
        // fields leave no key at all.
        if (editPullRequestOption.UnsetDueDateOption.IsSet)
            writer.WriteBoolean("unset_due_date", editPullRequestOption.UnsetDueDateOption.Value!.Value);
    }
}
