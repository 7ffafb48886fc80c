/*
 * Converts EditIssueOption to and from JSON by hand with System.Text.Json. Read walks the tokens
 * of one object or array, stores each recognised top-level property in a Client.Option holder,
 * rejects any property that is present but null, and passes all nine holders to the
 * EditIssueOption constructor. Write opens and closes the object and calls WriteProperties for the
 * members in between. WriteProperties emits only the properties whose Option IsSet, so an unset
 * field is left out of the output entirely instead of being written as null. DueDateFormat is
 * static, so changing it affects every due date this converter writes.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Mivaza.Net.Model;

/// <summary>
/// A Json converter for type <see cref="EditIssueOption" />
/// </summary>
public class EditIssueOptionJsonConverter : JsonConverter<EditIssueOption>
{
    /// <summary>
    /// The format to use to serialize DueDate
    /// </summary>
    public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="EditIssueOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override EditIssueOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The end token that closes this value reports the same depth as its start token. The loop
        // uses that match to stop exactly at its own closing token and leave the caller's tokens
        // unread.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only an object or array start is accepted. A null or scalar value here throws
        // JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // A default Option has IsSet false. A property missing from the JSON stays unset all the
        // way into the constructed object.
        Client.Option<string> assignee = default;
        Client.Option<List<string>> assignees = default;
        Client.Option<string> body = default;
        Client.Option<DateTime?> dueDate = default;
        Client.Option<long?> milestone = default;
        Client.Option<string> varRef = default;
        Client.Option<string> state = default;
        Client.Option<string> title = default;
        Client.Option<bool?> unsetDueDate = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names directly inside the starting container are handled. For a top-level
            // object at depth 0, its property names sit at depth 1, while names inside nested
            // objects sit deeper and fail this check.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves the reader from the property name to its value token, which the cases
                // below read.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "assignee":
                        assignee = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "assignees":
                        // Deserialize consumes the whole array and leaves the reader on its
                        // EndArray. The loop's next Read then continues after the array.
                        assignees = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "body":
                        body = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "due_date":
                        // A JSON null produces a set Option holding null, which the checks after
                        // the loop reject. Any other token is parsed as a DateTime using the
                        // caller's serializer options.
                        dueDate = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "milestone":
                        milestone = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "ref":
                        varRef = new Client.Option<string>(utf8JsonReader.GetString()!);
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
                    // Unknown names are ignored. If their value is an object or array, its inner
                    // tokens are still read by the loop, but their names fail the depth check.
                    default:
                        break;
                }
            }
        }

        // These checks make a property given as JSON null throw, while an absent property is
        // allowed. For example, {"body": null} throws here, but {} yields an object with Body
        // unset.
        if (assignee.IsSet && assignee.Value == null)
            throw new ArgumentNullException(nameof(assignee), "Property is not nullable for class EditIssueOption.");

        if (assignees.IsSet && assignees.Value == null)
            throw new ArgumentNullException(nameof(assignees), "Property is not nullable for class EditIssueOption.");

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class EditIssueOption.");

        if (dueDate.IsSet && dueDate.Value == null)
            throw new ArgumentNullException(nameof(dueDate), "Property is not nullable for class EditIssueOption.");

        if (milestone.IsSet && milestone.Value == null)
            throw new ArgumentNullException(nameof(milestone), "Property is not nullable for class EditIssueOption.");

        if (varRef.IsSet && varRef.Value == null)
            throw new ArgumentNullException(nameof(varRef), "Property is not nullable for class EditIssueOption.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class EditIssueOption.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class EditIssueOption.");

        if (unsetDueDate.IsSet && unsetDueDate.Value == null)
            throw new ArgumentNullException(nameof(unsetDueDate), "Property is not nullable for class EditIssueOption.");

        // The options are passed by position, so this argument order is tied to the constructor's
        // parameter list.
        return new EditIssueOption(assignee, assignees, body, dueDate, milestone, varRef, state, title, unsetDueDate);
    }

    /// <summary>
    /// Serializes a <see cref="EditIssueOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editIssueOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, EditIssueOption editIssueOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // WriteProperties writes only the members. The enclosing braces come from the two calls
        // around it.
        WriteProperties(writer, editIssueOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="EditIssueOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editIssueOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, EditIssueOption editIssueOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // Only reference-typed properties are checked here. DueDate, Milestone and UnsetDueDate
        // are nullable value types that are read through .Value below, so if one is set to null,
        // the exception comes from that access instead.
        if (editIssueOption.AssigneeOption.IsSet && editIssueOption.Assignee == null)
            throw new ArgumentNullException(nameof(editIssueOption.Assignee), "Property is required for class EditIssueOption.");

        if (editIssueOption.AssigneesOption.IsSet && editIssueOption.Assignees == null)
            throw new ArgumentNullException(nameof(editIssueOption.Assignees), "Property is required for class EditIssueOption.");

        if (editIssueOption.BodyOption.IsSet && editIssueOption.Body == null)
            throw new ArgumentNullException(nameof(editIssueOption.Body), "Property is required for class EditIssueOption.");

        if (editIssueOption.RefOption.IsSet && editIssueOption.Ref == null)
            throw new ArgumentNullException(nameof(editIssueOption.Ref), "Property is required for class EditIssueOption.");

        if (editIssueOption.StateOption.IsSet && editIssueOption.State == null)
            throw new ArgumentNullException(nameof(editIssueOption.State), "Property is required for class EditIssueOption.");

        if (editIssueOption.TitleOption.IsSet && editIssueOption.Title == null)
            throw new ArgumentNullException(nameof(editIssueOption.Title), "Property is required for class EditIssueOption.");

        if (editIssueOption.AssigneeOption.IsSet)
            writer.WriteString("assignee", editIssueOption.Assignee);

        // The list goes through the serializer, so each element is written according to
        // jsonSerializerOptions.
        if (editIssueOption.AssigneesOption.IsSet)
        {
            writer.WritePropertyName("assignees");
            JsonSerializer.Serialize(writer, editIssueOption.Assignees, jsonSerializerOptions);
        }

        if (editIssueOption.BodyOption.IsSet)
            writer.WriteString("body", editIssueOption.Body);

        // The date is written as a string in invariant culture with seven fractional-second
        // digits. The K specifier adds "Z" for a UTC DateTime, an offset such as +02:00 for a
        // local one, and nothing when Kind is unspecified.
        if (editIssueOption.DueDateOption.IsSet)
            writer.WriteString("due_date", editIssueOption.DueDateOption.Value!.Value.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));

        // The milestone is written as a JSON number, not a string.
        if (editIssueOption.MilestoneOption.IsSet)
            writer.WriteNumber("milestone", editIssueOption.MilestoneOption.Value!.Value);

        if (editIssueOption.RefOption.IsSet)
            writer.WriteString("ref", editIssueOption.Ref);

        if (editIssueOption.StateOption.IsSet)
            writer.WriteString("state", editIssueOption.State);

        if (editIssueOption.TitleOption.IsSet)
            writer.WriteString("title", editIssueOption.Title);

        // Properties are always written in this fixed order, whatever order they had when read.
        if (editIssueOption.UnsetDueDateOption.IsSet)
            writer.WriteBoolean("unset_due_date", editIssueOption.UnsetDueDateOption.Value!.Value);
    }
}
