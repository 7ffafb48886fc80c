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
/// EditMilestoneOption options for editing a milestone
/// </summary>
public partial class EditMilestoneOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EditMilestoneOption" /> class.
    /// </summary>
    /// <param name="description">description</param>
    /// <param name="dueDate">dueDate</param>
    /// <param name="state">state</param>
    /// <param name="title">title</param>
    [JsonConstructor]
    public EditMilestoneOption(Client.Option<string> description = default, Client.Option<DateTime?> dueDate = default, Client.Option<string> state = default, Client.Option<string> title = default)
    {
        DescriptionOption = description;
        DueDateOption = dueDate;
        StateOption = state;
        TitleOption = title;
    }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class EditMilestoneOption {\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  DueDate: ").Append(DueDate).Append("\n");
        sb.Append("  State: ").Append(State).Append("\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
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
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="EditMilestoneOption" />
/// </summary>
public class EditMilestoneOptionJsonConverter : JsonConverter<EditMilestoneOption>
{
    /// <summary>
    /// The format to use to serialize DueDate
    /// </summary>
    public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="EditMilestoneOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override EditMilestoneOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> description = default;
        Client.Option<DateTime?> dueDate = default;
        Client.Option<string> state = default;
        Client.Option<string> title = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "due_date":
                        dueDate = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "state":
                        state = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class EditMilestoneOption.");

        if (dueDate.IsSet && dueDate.Value == null)
            throw new ArgumentNullException(nameof(dueDate), "Property is not nullable for class EditMilestoneOption.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class EditMilestoneOption.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class EditMilestoneOption.");

        return new EditMilestoneOption(description, dueDate, state, title);
    }

    /// <summary>
    /// Serializes a <see cref="EditMilestoneOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editMilestoneOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, EditMilestoneOption editMilestoneOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, editMilestoneOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="EditMilestoneOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editMilestoneOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, EditMilestoneOption editMilestoneOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (editMilestoneOption.DescriptionOption.IsSet && editMilestoneOption.Description == null)
            throw new ArgumentNullException(nameof(editMilestoneOption.Description), "Property is required for class EditMilestoneOption.");

        if (editMilestoneOption.StateOption.IsSet && editMilestoneOption.State == null)
            throw new ArgumentNullException(nameof(editMilestoneOption.State), "Property is required for class EditMilestoneOption.");

        if (editMilestoneOption.TitleOption.IsSet && editMilestoneOption.Title == null)
            throw new ArgumentNullException(nameof(editMilestoneOption.Title), "Property is required for class EditMilestoneOption.");

        if (editMilestoneOption.DescriptionOption.IsSet)
            writer.WriteString("description", editMilestoneOption.Description);

        if (editMilestoneOption.DueDateOption.IsSet)
            writer.WriteString("due_date", editMilestoneOption.DueDateOption.Value!.Value.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (editMilestoneOption.StateOption.IsSet)
            writer.WriteString("state", editMilestoneOption.State);

        if (editMilestoneOption.TitleOption.IsSet)
            writer.WriteString("title", editMilestoneOption.Title);
    }
}
