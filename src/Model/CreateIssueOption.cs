/*
 * Models a request object with a required title and an optional assignee, assignee list, body, due
 * date, milestone number and ref, and converts it to and from JSON. Optional fields are held in
 * Client.Option values that record whether each was given. Read collects them as keys appear,
 * rejects a missing or null title and any explicit null, and passes them to the constructor;
 * WriteProperties emits only the set fields. The due date is written as a string using the shared
 * static DueDateFormat but read back through JsonSerializer, so changing the format alters output
 * only.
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
/// CreateIssueOption options to create one issue
/// </summary>
public partial class CreateIssueOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateIssueOption" /> class.
    /// </summary>
    /// <param name="title">title</param>
    /// <param name="assignee">assignee</param>
    /// <param name="assignees">assignees</param>
    /// <param name="body">body</param>
    /// <param name="dueDate">dueDate</param>
    /// <param name="milestone">milestone</param>
    /// <param name="varRef">varRef</param>
    [JsonConstructor]
    public CreateIssueOption(string title, Client.Option<string> assignee = default, Client.Option<List<string>> assignees = default, Client.Option<string> body = default, Client.Option<DateTime?> dueDate = default, Client.Option<long?> milestone = default, Client.Option<string> varRef = default)
    {
        // Title is stored without a null check; WriteProperties rejects a null title later.
        Title = title;
        // Optional arguments left at their default stay unset and are omitted on write; Read
        // passes Options that reflect which keys it saw.
        AssigneeOption = assignee;
        AssigneesOption = assignees;
        BodyOption = body;
        DueDateOption = dueDate;
        MilestoneOption = milestone;
        RefOption = varRef;
    }

    /// <summary>
    /// Gets or Sets Title
    /// </summary>
    [JsonPropertyName("title")]
    public string Title { get; set; }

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
    /// Used to track the state of Ref
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RefOption { get; private set; }

    /// <summary>
    /// Gets or Sets Ref
    /// </summary>
    [JsonPropertyName("ref")]
    public string Ref { get { return this.RefOption; } set { this.RefOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateIssueOption {\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
        sb.Append("  Assignee: ").Append(Assignee).Append("\n");
        // Assignees appends the List type name rather than its entries, and null values append
        // nothing.
        sb.Append("  Assignees: ").Append(Assignees).Append("\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        // DueDate and Milestone are appended in the current culture's default format, not with
        // DueDateFormat.
        sb.Append("  DueDate: ").Append(DueDate).Append("\n");
        sb.Append("  Milestone: ").Append(Milestone).Append("\n");
        sb.Append("  Ref: ").Append(Ref).Append("\n");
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
        // No rules are declared, so validation always yields nothing; the required and non-null
        // checks are done only by the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateIssueOption" />
/// </summary>
public class CreateIssueOptionJsonConverter : JsonConverter<CreateIssueOption>
{
    /// <summary>
    /// The format to use to serialize DueDate
    /// </summary>
    public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="CreateIssueOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateIssueOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Direct properties of this object sit at this depth plus one, and the loop ends at the
        // end token back at this depth.
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Every field starts unset so that absence can be told apart from an explicit JSON null.
        Client.Option<string> title = default;
        Client.Option<string> assignee = default;
        Client.Option<List<string>> assignees = default;
        Client.Option<string> body = default;
        Client.Option<DateTime?> dueDate = default;
        Client.Option<long?> milestone = default;
        Client.Option<string> varRef = default;

        // Each pass looks at one token; tokens inside nested values are read past because they
        // match neither end check nor the property test.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Steps from the property name to its value so each case reads the value token.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "assignee":
                        assignee = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "assignees":
                        // Deserialize consumes the whole array and leaves the reader on its
                        // closing bracket, so the outer loop carries on with the next key.
                        assignees = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "body":
                        body = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "due_date":
                        // A JSON null is kept as a set Option holding null, which the due date
                        // check rejects; any other token is parsed by JsonSerializer as a
                        // DateTime, not with DueDateFormat.
                        dueDate = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "milestone":
                        // GetInt64 throws InvalidOperationException for a non-number token and
                        // FormatException for a number outside the long range or with a fraction,
                        // such as 1.5.
                        milestone = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "ref":
                        varRef = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown keys are ignored.
                    default:
                        break;
                }
            }
        }

        // Title is the only required key; for example, an input holding only "body" fails here
        // with ArgumentException.
        if (!title.IsSet)
            throw new ArgumentException("Property is required for class CreateIssueOption.", nameof(title));

        // A title given as JSON null passes the presence check but fails here.
        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class CreateIssueOption.");

        if (assignee.IsSet && assignee.Value == null)
            throw new ArgumentNullException(nameof(assignee), "Property is not nullable for class CreateIssueOption.");

        if (assignees.IsSet && assignees.Value == null)
            throw new ArgumentNullException(nameof(assignees), "Property is not nullable for class CreateIssueOption.");

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class CreateIssueOption.");

        // Due date and milestone have nullable types, yet a JSON null for either is still
        // rejected, so omitting the key is the only way to leave them empty.
        if (dueDate.IsSet && dueDate.Value == null)
            throw new ArgumentNullException(nameof(dueDate), "Property is not nullable for class CreateIssueOption.");

        if (milestone.IsSet && milestone.Value == null)
            throw new ArgumentNullException(nameof(milestone), "Property is not nullable for class CreateIssueOption.");

        if (varRef.IsSet && varRef.Value == null)
            throw new ArgumentNullException(nameof(varRef), "Property is not nullable for class CreateIssueOption.");

        // The Options go to the constructor unchanged so the object remembers which optional keys
        // were in the input.
        return new CreateIssueOption(title.Value!, assignee, assignees, body, dueDate, milestone, varRef);
    }

    /// <summary>
    /// Serializes a <see cref="CreateIssueOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createIssueOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateIssueOption createIssueOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createIssueOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateIssueOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createIssueOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateIssueOption createIssueOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // The checks run before the first property is written, so a failed check writes no fields.
        if (createIssueOption.Title == null)
            throw new ArgumentNullException(nameof(createIssueOption.Title), "Property is required for class CreateIssueOption.");

        // Setting Assignee, Assignees, Body or Ref to null through its setter still marks it set,
        // because the setter wraps the value in a new Option; such values are rejected here.
        if (createIssueOption.AssigneeOption.IsSet && createIssueOption.Assignee == null)
            throw new ArgumentNullException(nameof(createIssueOption.Assignee), "Property is required for class CreateIssueOption.");

        if (createIssueOption.AssigneesOption.IsSet && createIssueOption.Assignees == null)
            throw new ArgumentNullException(nameof(createIssueOption.Assignees), "Property is required for class CreateIssueOption.");

        if (createIssueOption.BodyOption.IsSet && createIssueOption.Body == null)
            throw new ArgumentNullException(nameof(createIssueOption.Body), "Property is required for class CreateIssueOption.");

        if (createIssueOption.RefOption.IsSet && createIssueOption.Ref == null)
            throw new ArgumentNullException(nameof(createIssueOption.Ref), "Property is required for class CreateIssueOption.");

        // Title is always written first, followed by each set optional key in declaration order.
        writer.WriteString("title", createIssueOption.Title);

        if (createIssueOption.AssigneeOption.IsSet)
            writer.WriteString("assignee", createIssueOption.Assignee);

        // The assignee list is written through JsonSerializer as a JSON array after its property
        // name.
        if (createIssueOption.AssigneesOption.IsSet)
        {
            writer.WritePropertyName("assignees");
            JsonSerializer.Serialize(writer, createIssueOption.Assignees, jsonSerializerOptions);
        }

        if (createIssueOption.BodyOption.IsSet)
            writer.WriteString("body", createIssueOption.Body);

        // The date is written as a string formatted with the static DueDateFormat under the
        // invariant culture. The default pattern gives seven fractional second digits and, through
        // K, "Z" for a UTC value, an offset such as +02:00 for a local one, and nothing for an
        // unspecified kind. Because DueDateFormat is static and settable, changing it affects
        // every instance written afterwards.
        if (createIssueOption.DueDateOption.IsSet)
            writer.WriteString("due_date", createIssueOption.DueDateOption.Value!.Value.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));

        // The milestone is written as a JSON number, not a string.
        if (createIssueOption.MilestoneOption.IsSet)
            writer.WriteNumber("milestone", createIssueOption.MilestoneOption.Value!.Value);

        // Ref is written only when set, under the key "ref".
        if (createIssueOption.RefOption.IsSet)
            writer.WriteString("ref", createIssueOption.Ref);
    }
}
