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
/// Milestone milestone is a collection of issues on one repository
/// </summary>
public partial class Milestone : IValidatableObject
{
    /// <summary>
    /// Defines State
    /// </summary>
    public enum StateEnum
    {
        /// <summary>
        /// Enum Open for value: open
        /// </summary>
        Open = 1,

        /// <summary>
        /// Enum Closed for value: closed
        /// </summary>
        Closed = 2
    }

    /// <summary>
    /// Returns a <see cref="StateEnum"/>
    /// </summary>
    public static StateEnum StateEnumFromString(string value)
    {
        if (value.Equals("open"))
            return StateEnum.Open;

        if (value.Equals("closed"))
            return StateEnum.Closed;

        throw new NotImplementedException($"Could not convert value to type StateEnum: '{value}'");
    }

    /// <summary>
    /// Returns a <see cref="StateEnum?"/>
    /// </summary>
    public static StateEnum? StateEnumFromStringOrDefault(string value)
    {
        if (value.Equals("open"))
            return StateEnum.Open;

        if (value.Equals("closed"))
            return StateEnum.Closed;

        return null;
    }

    /// <summary>
    /// Converts the <see cref="StateEnum"/> to the json value
    /// </summary>
    public static string StateEnumToJsonValue(StateEnum? value)
    {
        if (value == StateEnum.Open)
            return "open";

        if (value == StateEnum.Closed)
            return "closed";

        throw new NotImplementedException($"Value could not be handled: '{value}'");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Milestone" /> class.
    /// </summary>
    /// <param name="closedAt">closedAt</param>
    /// <param name="closedIssues">closedIssues</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="description">description</param>
    /// <param name="dueDate">dueDate</param>
    /// <param name="id">id</param>
    /// <param name="openIssues">openIssues</param>
    /// <param name="state">state</param>
    /// <param name="title">title</param>
    [JsonConstructor]
    public Milestone(Client.Option<DateTime?> closedAt = default, Client.Option<long?> closedIssues = default, Client.Option<DateTime?> createdAt = default, Client.Option<string> description = default, Client.Option<DateTime?> dueDate = default, Client.Option<long?> id = default, Client.Option<long?> openIssues = default, Client.Option<StateEnum?> state = default, Client.Option<string> title = default)
    {
        ClosedAtOption = closedAt;
        ClosedIssuesOption = closedIssues;
        CreatedAtOption = createdAt;
        DescriptionOption = description;
        DueDateOption = dueDate;
        IdOption = id;
        OpenIssuesOption = openIssues;
        StateOption = state;
        TitleOption = title;
    }

    /// <summary>
    /// Used to track the state of ClosedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> ClosedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets ClosedAt
    /// </summary>
    [JsonPropertyName("closed_at")]
    public DateTime? ClosedAt { get { return this.ClosedAtOption; } set { this.ClosedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of ClosedIssues
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> ClosedIssuesOption { get; private set; }

    /// <summary>
    /// Gets or Sets ClosedIssues
    /// </summary>
    [JsonPropertyName("closed_issues")]
    public long? ClosedIssues { get { return this.ClosedIssuesOption; } set { this.ClosedIssuesOption = new(value); } }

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
    /// Used to track the state of OpenIssues
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> OpenIssuesOption { get; private set; }

    /// <summary>
    /// Gets or Sets OpenIssues
    /// </summary>
    [JsonPropertyName("open_issues")]
    public long? OpenIssues { get { return this.OpenIssuesOption; } set { this.OpenIssuesOption = new(value); } }

    /// <summary>
    /// Used to track the state of State
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<StateEnum?> StateOption { get; private set; }

    /// <summary>
    /// Gets or Sets State
    /// </summary>
    [JsonPropertyName("state")]
    public StateEnum? State { get { return this.StateOption; } set { this.StateOption = new(value); } }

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
        sb.Append("class Milestone {\n");
        sb.Append("  ClosedAt: ").Append(ClosedAt).Append("\n");
        sb.Append("  ClosedIssues: ").Append(ClosedIssues).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  DueDate: ").Append(DueDate).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  OpenIssues: ").Append(OpenIssues).Append("\n");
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
/// A Json converter for type <see cref="Milestone" />
/// </summary>
public class MilestoneJsonConverter : JsonConverter<Milestone>
{
    /// <summary>
    /// The format to use to serialize ClosedAt
    /// </summary>
    public static string ClosedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// The format to use to serialize CreatedAt
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// The format to use to serialize DueDate
    /// </summary>
    public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="Milestone" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Milestone Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<DateTime?> closedAt = default;
        Client.Option<long?> closedIssues = default;
        Client.Option<DateTime?> createdAt = default;
        Client.Option<string> description = default;
        Client.Option<DateTime?> dueDate = default;
        Client.Option<long?> id = default;
        Client.Option<long?> openIssues = default;
        Client.Option<Milestone.StateEnum?> state = default;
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
                    case "closed_at":
                        closedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "closed_issues":
                        closedIssues = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "created_at":
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "due_date":
                        dueDate = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "id":
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "open_issues":
                        openIssues = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "state":
                        string? stateRawValue = utf8JsonReader.GetString();
                        state = new Client.Option<Milestone.StateEnum?>(stateRawValue == null ? null : Milestone.StateEnumFromStringOrDefault(stateRawValue));
                        break;
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (closedIssues.IsSet && closedIssues.Value == null)
            throw new ArgumentNullException(nameof(closedIssues), "Property is not nullable for class Milestone.");

        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class Milestone.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class Milestone.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Milestone.");

        if (openIssues.IsSet && openIssues.Value == null)
            throw new ArgumentNullException(nameof(openIssues), "Property is not nullable for class Milestone.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class Milestone.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class Milestone.");

        return new Milestone(closedAt, closedIssues, createdAt, description, dueDate, id, openIssues, state, title);
    }

    /// <summary>
    /// Serializes a <see cref="Milestone" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="milestone"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Milestone milestone, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, milestone, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Milestone" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="milestone"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Milestone milestone, JsonSerializerOptions jsonSerializerOptions)
    {
        if (milestone.DescriptionOption.IsSet && milestone.Description == null)
            throw new ArgumentNullException(nameof(milestone.Description), "Property is required for class Milestone.");

        if (milestone.TitleOption.IsSet && milestone.Title == null)
            throw new ArgumentNullException(nameof(milestone.Title), "Property is required for class Milestone.");

        if (milestone.ClosedAtOption.IsSet)
            if (milestone.ClosedAtOption.Value != null)
                writer.WriteString("closed_at", milestone.ClosedAtOption.Value!.Value.ToString(ClosedAtFormat, System.Globalization.CultureInfo.InvariantCulture));
            else
                writer.WriteNull("closed_at");

        if (milestone.ClosedIssuesOption.IsSet)
            writer.WriteNumber("closed_issues", milestone.ClosedIssuesOption.Value!.Value);

        if (milestone.CreatedAtOption.IsSet)
            writer.WriteString("created_at", milestone.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (milestone.DescriptionOption.IsSet)
            writer.WriteString("description", milestone.Description);

        if (milestone.DueDateOption.IsSet)
            if (milestone.DueDateOption.Value != null)
                writer.WriteString("due_date", milestone.DueDateOption.Value!.Value.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));
            else
                writer.WriteNull("due_date");

        if (milestone.IdOption.IsSet)
            writer.WriteNumber("id", milestone.IdOption.Value!.Value);

        if (milestone.OpenIssuesOption.IsSet)
            writer.WriteNumber("open_issues", milestone.OpenIssuesOption.Value!.Value);

        if (milestone.StateOption.IsSet)
        {
            var stateRawValue = Milestone.StateEnumToJsonValue(milestone.StateOption.Value!.Value);
            writer.WriteString("state", stateRawValue);
        }

        if (milestone.TitleOption.IsSet)
            writer.WriteString("title", milestone.Title);
    }
}
