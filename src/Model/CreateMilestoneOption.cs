/*
 * Carries the title and the optional description, due date and state used to create a milestone,
 * plus a hand-written JSON converter for it. Only title is required; the other three are wrapped
 * in Client.Option so an omitted field stays distinct from one that was given. Read collects
 * top-level properties into those Options, rejects a missing title and any field sent as JSON
 * null, and builds the instance. WriteProperties writes title, then each optional field whose
 * Option is set. Due dates are read through JsonSerializer with the caller's options but written
 * as text in the static DueDateFormat pattern.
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
/// CreateMilestoneOption options for creating a milestone
/// </summary>
public partial class CreateMilestoneOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateMilestoneOption" /> class.
    /// </summary>
    /// <param name="title">title</param>
    /// <param name="description">description</param>
    /// <param name="dueDate">dueDate</param>
    /// <param name="state">state</param>
    [JsonConstructor]
    public CreateMilestoneOption(string title, Client.Option<string> description = default, Client.Option<DateTime?> dueDate = default, Client.Option<string> state = default)
    {
        // Each Option is stored as given, so Write later emits only the fields the caller actually
        // supplied.
        Title = title;
        DescriptionOption = description;
        DueDateOption = dueDate;
        StateOption = state;
    }

    /// <summary>
    /// Gets or Sets Title
    /// </summary>
    [JsonPropertyName("title")]
    public string Title { get; set; }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateMilestoneOption {\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        // DueDate is appended in its boxed form, so null adds nothing and a value is formatted
        // with the current culture rather than DueDateFormat.
        sb.Append("  DueDate: ").Append(DueDate).Append("\n");
        sb.Append("  State: ").Append(State).Append("\n");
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
        // Nothing is checked here; the title requirement and the null checks are enforced only by
        // the JSON converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateMilestoneOption" />
/// </summary>
public class CreateMilestoneOptionJsonConverter : JsonConverter<CreateMilestoneOption>
{
    /// <summary>
    /// The format to use to serialize DueDate
    /// </summary>
    public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="CreateMilestoneOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateMilestoneOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; the object's own keys are one level deeper and its closing
        // brace comes back to this depth.
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> title = default;
        Client.Option<string> description = default;
        Client.Option<DateTime?> dueDate = default;
        Client.Option<string> state = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Keys at any other depth belong to nested values of unrecognised properties and are
            // skipped as the loop reads through them. An array start holds no keys at this depth,
            // so it ends with title unset and throws below.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Advances from the key to its value so the switch reads the value token.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    // A repeated key overwrites the earlier value; a JSON null makes GetString
                    // return null, which is stored as set-but-null and rejected below.
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // A JSON null is kept as set-but-null for the check below. Any other token is
                    // handed to JsonSerializer with the caller's options, so the date text
                    // accepted here depends on those options and any DateTime converter registered
                    // in them, not on DueDateFormat.
                    case "due_date":
                        dueDate = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "state":
                        state = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        // Title is the only key whose absence is an error, reported as ArgumentException; the
        // optional fields may simply be missing.
        if (!title.IsSet)
            throw new ArgumentException("Property is required for class CreateMilestoneOption.", nameof(title));

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class CreateMilestoneOption.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class CreateMilestoneOption.");

        // Sending "due_date": null is refused here, even though omitting the key is allowed.
        if (dueDate.IsSet && dueDate.Value == null)
            throw new ArgumentNullException(nameof(dueDate), "Property is not nullable for class CreateMilestoneOption.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class CreateMilestoneOption.");

        // The optional fields are passed as Options, so whether each was present in the JSON
        // carries over to the instance.
        return new CreateMilestoneOption(title.Value!, description, dueDate, state);
    }

    /// <summary>
    /// Serializes a <see cref="CreateMilestoneOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createMilestoneOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateMilestoneOption createMilestoneOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // WriteProperties writes only the fields; this method supplies the surrounding braces.
        WriteProperties(writer, createMilestoneOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateMilestoneOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createMilestoneOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateMilestoneOption createMilestoneOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // A null title is refused before anything is written, so a failed call leaves no partial
        // properties in the writer.
        if (createMilestoneOption.Title == null)
            throw new ArgumentNullException(nameof(createMilestoneOption.Title), "Property is required for class CreateMilestoneOption.");

        if (createMilestoneOption.DescriptionOption.IsSet && createMilestoneOption.Description == null)
            throw new ArgumentNullException(nameof(createMilestoneOption.Description), "Property is required for class CreateMilestoneOption.");

        // These guards match Read's null rejection, so a set description or state is never written
        // as something Read would refuse.
        if (createMilestoneOption.StateOption.IsSet && createMilestoneOption.State == null)
            throw new ArgumentNullException(nameof(createMilestoneOption.State), "Property is required for class CreateMilestoneOption.");

        writer.WriteString("title", createMilestoneOption.Title);

        if (createMilestoneOption.DescriptionOption.IsSet)
            writer.WriteString("description", createMilestoneOption.Description);

        // The date is written as a string with invariant culture in DueDateFormat, a static
        // pattern shared by every converter instance. With the default pattern the value gets
        // seven fractional-second digits, and K appends Z for a UTC value, the local offset for a
        // local one and nothing for an unspecified one.
        if (createMilestoneOption.DueDateOption.IsSet)
            writer.WriteString("due_date", createMilestoneOption.DueDateOption.Value!.Value.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));

        // An unset state is left out of the output entirely, matching the other optional fields.
        if (createMilestoneOption.StateOption.IsSet)
            writer.WriteString("state", createMilestoneOption.State);
    }
}
