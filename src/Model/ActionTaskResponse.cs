/*
 * Models a page of workflow runs as a total count plus a list of ActionTask items and converts it
 * to and from JSON. Both fields are Client.Option values, so the converter can leave out keys that
 * were never set. The list is handed to JsonSerializer with the caller's options, so each item is
 * read and written by whatever converter those options resolve for ActionTask. Reading and writing
 * otherwise follow the same depth-checked, null-rejecting pattern as the ActionTask converter.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// ActionTaskResponse returns a Task
/// </summary>
public class ActionTaskResponse : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionTaskResponse" /> class.
    /// </summary>
    /// <param name="totalCount">totalCount</param>
    /// <param name="workflowRuns">workflowRuns</param>
    [JsonConstructor]
    public ActionTaskResponse(Client.Option<long?> totalCount = default, Client.Option<List<ActionTask>> workflowRuns = default)
    {
        // Both options are stored as given, without null checks; only the converter rejects nulls.
        TotalCountOption = totalCount;
        WorkflowRunsOption = workflowRuns;
    }

    /// <summary>
    /// Used to track the state of TotalCount
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> TotalCountOption { get; private set; }

    /// <summary>
    /// Gets or Sets TotalCount
    /// </summary>
    [JsonPropertyName("total_count")]
    public long? TotalCount { get { return this.TotalCountOption; } set { this.TotalCountOption = new(value); } }

    /// <summary>
    /// Used to track the state of WorkflowRuns
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<ActionTask>> WorkflowRunsOption { get; private set; }

    /// <summary>
    /// Gets or Sets WorkflowRuns
    /// </summary>
    [JsonPropertyName("workflow_runs")]
    public List<ActionTask> WorkflowRuns { get { return this.WorkflowRunsOption; } set { this.WorkflowRunsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActionTaskResponse {\n");
        sb.Append("  TotalCount: ").Append(TotalCount).Append("\n");
        // Append with a List writes the list's ToString, which for List<T> is its type name, not
        // its items.
        sb.Append("  WorkflowRuns: ").Append(WorkflowRuns).Append("\n");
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
        // Yields nothing, so this type always passes IValidatableObject validation.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="ActionTaskResponse" />
/// </summary>
public class ActionTaskResponseJsonConverter : JsonConverter<ActionTaskResponse>
{
    /// <summary>
    /// Only keys one level below the opening token are read here; the keys inside each workflow run
    /// are left to the nested deserialization.
    /// </summary>
    public override ActionTaskResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            // Anything other than an object or array opener throws JsonException before any field
            // is read.
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> totalCount = default;
        Client.Option<List<ActionTask>> workflowRuns = default;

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
                    case "total_count":
                        // A JSON null becomes a set option holding null and is rejected below; a
                        // fractional or out-of-range number makes GetInt64 throw FormatException.
                        totalCount = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "workflow_runs":
                        // Deserialize consumes the whole array and leaves the reader on its
                        // closing bracket, so the loop does not revisit the items; a JSON null
                        // yields a null list, which is rejected after the loop.
                        workflowRuns = new Client.Option<List<ActionTask>>(JsonSerializer.Deserialize<List<ActionTask>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        // These checks run after the whole object is read: absent keys pass, explicit nulls throw
        // ArgumentNullException.
        if (totalCount.IsSet)
            if (totalCount.Value == null)
                throw new ArgumentNullException(nameof(totalCount), "Property is not nullable for class ActionTaskResponse.");

        if (workflowRuns.IsSet && workflowRuns.Value == null)
            throw new ArgumentNullException(nameof(workflowRuns), "Property is not nullable for class ActionTaskResponse.");

        return new ActionTaskResponse(totalCount, workflowRuns);
    }

    /// <summary>
    /// Serializes a <see cref="ActionTaskResponse"/>
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionTaskResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionTaskResponse actionTaskResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, actionTaskResponse, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionTaskResponse"/>
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionTaskResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionTaskResponse actionTaskResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        // The list is checked for null before anything is written; total_count has no such check
        // and relies on Value!.Value holding a number.
        if (actionTaskResponse.WorkflowRunsOption.IsSet && actionTaskResponse.WorkflowRuns == null)
            throw new ArgumentNullException(nameof(actionTaskResponse.WorkflowRuns), "Property is required for class ActionTaskResponse.");

        if (actionTaskResponse.TotalCountOption.IsSet)
            writer.WriteNumber("total_count", actionTaskResponse.TotalCountOption.Value!.Value);

        if (actionTaskResponse.WorkflowRunsOption.IsSet)
        {
            // The name is written first and the serializer then writes the array as its value,
            // applying the caller's options to each ActionTask; an empty list becomes [].
            writer.WritePropertyName("workflow_runs");
            JsonSerializer.Serialize(writer, actionTaskResponse.WorkflowRuns, jsonSerializerOptions);
        }
    }
}
