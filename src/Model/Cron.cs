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
/// Cron represents a cron task
/// </summary>
public partial class Cron : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Cron" /> class.
    /// </summary>
    /// <param name="execTimes">execTimes</param>
    /// <param name="name">name</param>
    /// <param name="next">next</param>
    /// <param name="prev">prev</param>
    /// <param name="schedule">schedule</param>
    [JsonConstructor]
    public Cron(Client.Option<long?> execTimes = default, Client.Option<string> name = default, Client.Option<DateTime?> next = default, Client.Option<DateTime?> prev = default, Client.Option<string> schedule = default)
    {
        ExecTimesOption = execTimes;
        NameOption = name;
        NextOption = next;
        PrevOption = prev;
        ScheduleOption = schedule;
    }

    /// <summary>
    /// Used to track the state of ExecTimes
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> ExecTimesOption { get; private set; }

    /// <summary>
    /// Gets or Sets ExecTimes
    /// </summary>
    [JsonPropertyName("exec_times")]
    public long? ExecTimes { get { return this.ExecTimesOption; } set { this.ExecTimesOption = new(value); } }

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
    /// Used to track the state of Next
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> NextOption { get; private set; }

    /// <summary>
    /// Gets or Sets Next
    /// </summary>
    [JsonPropertyName("next")]
    public DateTime? Next { get { return this.NextOption; } set { this.NextOption = new(value); } }

    /// <summary>
    /// Used to track the state of Prev
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> PrevOption { get; private set; }

    /// <summary>
    /// Gets or Sets Prev
    /// </summary>
    [JsonPropertyName("prev")]
    public DateTime? Prev { get { return this.PrevOption; } set { this.PrevOption = new(value); } }

    /// <summary>
    /// Used to track the state of Schedule
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ScheduleOption { get; private set; }

    /// <summary>
    /// Gets or Sets Schedule
    /// </summary>
    [JsonPropertyName("schedule")]
    public string Schedule { get { return this.ScheduleOption; } set { this.ScheduleOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Cron {\n");
        sb.Append("  ExecTimes: ").Append(ExecTimes).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Next: ").Append(Next).Append("\n");
        sb.Append("  Prev: ").Append(Prev).Append("\n");
        sb.Append("  Schedule: ").Append(Schedule).Append("\n");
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
/// A Json converter for type <see cref="Cron" />
/// </summary>
public class CronJsonConverter : JsonConverter<Cron>
{
    /// <summary>
    /// The format to use to serialize Next
    /// </summary>
    public static string NextFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// The format to use to serialize Prev
    /// </summary>
    public static string PrevFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="Cron" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Cron Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> execTimes = default;
        Client.Option<string> name = default;
        Client.Option<DateTime?> next = default;
        Client.Option<DateTime?> prev = default;
        Client.Option<string> schedule = default;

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
                    case "exec_times":
                        execTimes = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "next":
                        next = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "prev":
                        prev = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "schedule":
                        schedule = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (execTimes.IsSet && execTimes.Value == null)
            throw new ArgumentNullException(nameof(execTimes), "Property is not nullable for class Cron.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class Cron.");

        if (next.IsSet && next.Value == null)
            throw new ArgumentNullException(nameof(next), "Property is not nullable for class Cron.");

        if (prev.IsSet && prev.Value == null)
            throw new ArgumentNullException(nameof(prev), "Property is not nullable for class Cron.");

        if (schedule.IsSet && schedule.Value == null)
            throw new ArgumentNullException(nameof(schedule), "Property is not nullable for class Cron.");

        return new Cron(execTimes, name, next, prev, schedule);
    }

    /// <summary>
    /// Serializes a <see cref="Cron" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="cron"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Cron cron, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, cron, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Cron" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="cron"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Cron cron, JsonSerializerOptions jsonSerializerOptions)
    {
        if (cron.NameOption.IsSet && cron.Name == null)
            throw new ArgumentNullException(nameof(cron.Name), "Property is required for class Cron.");

        if (cron.ScheduleOption.IsSet && cron.Schedule == null)
            throw new ArgumentNullException(nameof(cron.Schedule), "Property is required for class Cron.");

        if (cron.ExecTimesOption.IsSet)
            writer.WriteNumber("exec_times", cron.ExecTimesOption.Value!.Value);

        if (cron.NameOption.IsSet)
            writer.WriteString("name", cron.Name);

        if (cron.NextOption.IsSet)
            writer.WriteString("next", cron.NextOption.Value!.Value.ToString(NextFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (cron.PrevOption.IsSet)
            writer.WriteString("prev", cron.PrevOption.Value!.Value.ToString(PrevFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (cron.ScheduleOption.IsSet)
            writer.WriteString("schedule", cron.Schedule);
    }
}
