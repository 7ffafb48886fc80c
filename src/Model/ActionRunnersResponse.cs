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
/// ActionRunnersResponse returns actions runners
/// </summary>
public partial class ActionRunnersResponse : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionRunnersResponse" /> class.
    /// </summary>
    /// <param name="runners">runners</param>
    /// <param name="totalCount">totalCount</param>
    [JsonConstructor]
    public ActionRunnersResponse(Client.Option<List<ActionRunner>> runners = default, Client.Option<long?> totalCount = default)
    {
        RunnersOption = runners;
        TotalCountOption = totalCount;
    }

    /// <summary>
    /// Used to track the state of Runners
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<ActionRunner>> RunnersOption { get; private set; }

    /// <summary>
    /// Gets or Sets Runners
    /// </summary>
    [JsonPropertyName("runners")]
    public List<ActionRunner> Runners { get { return this.RunnersOption; } set { this.RunnersOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActionRunnersResponse {\n");
        sb.Append("  Runners: ").Append(Runners).Append("\n");
        sb.Append("  TotalCount: ").Append(TotalCount).Append("\n");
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
/// A Json converter for type <see cref="ActionRunnersResponse" />
/// </summary>
public class ActionRunnersResponseJsonConverter : JsonConverter<ActionRunnersResponse>
{
    /// <summary>
    /// Deserializes json to <see cref="ActionRunnersResponse" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ActionRunnersResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<ActionRunner>> runners = default;
        Client.Option<long?> totalCount = default;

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
                    case "runners":
                        runners = new Client.Option<List<ActionRunner>>(JsonSerializer.Deserialize<List<ActionRunner>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "total_count":
                        totalCount = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    default:
                        break;
                }
            }
        }

        if (runners.IsSet && runners.Value == null)
            throw new ArgumentNullException(nameof(runners), "Property is not nullable for class ActionRunnersResponse.");

        if (totalCount.IsSet && totalCount.Value == null)
            throw new ArgumentNullException(nameof(totalCount), "Property is not nullable for class ActionRunnersResponse.");

        return new ActionRunnersResponse(runners, totalCount);
    }

    /// <summary>
    /// Serializes a <see cref="ActionRunnersResponse" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionRunnersResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionRunnersResponse actionRunnersResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, actionRunnersResponse, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionRunnersResponse" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionRunnersResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionRunnersResponse actionRunnersResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        if (actionRunnersResponse.RunnersOption.IsSet && actionRunnersResponse.Runners == null)
            throw new ArgumentNullException(nameof(actionRunnersResponse.Runners), "Property is required for class ActionRunnersResponse.");

        if (actionRunnersResponse.RunnersOption.IsSet)
        {
            writer.WritePropertyName("runners");
            JsonSerializer.Serialize(writer, actionRunnersResponse.Runners, jsonSerializerOptions);
        }

        if (actionRunnersResponse.TotalCountOption.IsSet)
            writer.WriteNumber("total_count", actionRunnersResponse.TotalCountOption.Value!.Value);
    }
}
