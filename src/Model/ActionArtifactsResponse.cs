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
/// ActionArtifactsResponse returns ActionArtifacts
/// </summary>
public partial class ActionArtifactsResponse : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionArtifactsResponse" /> class.
    /// </summary>
    /// <param name="artifacts">artifacts</param>
    /// <param name="totalCount">totalCount</param>
    [JsonConstructor]
    public ActionArtifactsResponse(Client.Option<List<ActionArtifact>> artifacts = default, Client.Option<long?> totalCount = default)
    {
        ArtifactsOption = artifacts;
        TotalCountOption = totalCount;
    }

    /// <summary>
    /// Used to track the state of Artifacts
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<ActionArtifact>> ArtifactsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Artifacts
    /// </summary>
    [JsonPropertyName("artifacts")]
    public List<ActionArtifact> Artifacts { get { return this.ArtifactsOption; } set { this.ArtifactsOption = new(value); } }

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
        sb.Append("class ActionArtifactsResponse {\n");
        sb.Append("  Artifacts: ").Append(Artifacts).Append("\n");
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
/// A Json converter for type <see cref="ActionArtifactsResponse" />
/// </summary>
public class ActionArtifactsResponseJsonConverter : JsonConverter<ActionArtifactsResponse>
{
    /// <summary>
    /// Deserializes json to <see cref="ActionArtifactsResponse" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ActionArtifactsResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<ActionArtifact>> artifacts = default;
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
                    case "artifacts":
                        artifacts = new Client.Option<List<ActionArtifact>>(JsonSerializer.Deserialize<List<ActionArtifact>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "total_count":
                        totalCount = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    default:
                        break;
                }
            }
        }

        if (artifacts.IsSet && artifacts.Value == null)
            throw new ArgumentNullException(nameof(artifacts), "Property is not nullable for class ActionArtifactsResponse.");

        if (totalCount.IsSet && totalCount.Value == null)
            throw new ArgumentNullException(nameof(totalCount), "Property is not nullable for class ActionArtifactsResponse.");

        return new ActionArtifactsResponse(artifacts, totalCount);
    }

    /// <summary>
    /// Serializes a <see cref="ActionArtifactsResponse" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionArtifactsResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionArtifactsResponse actionArtifactsResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, actionArtifactsResponse, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionArtifactsResponse" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionArtifactsResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionArtifactsResponse actionArtifactsResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        if (actionArtifactsResponse.ArtifactsOption.IsSet && actionArtifactsResponse.Artifacts == null)
            throw new ArgumentNullException(nameof(actionArtifactsResponse.Artifacts), "Property is required for class ActionArtifactsResponse.");

        if (actionArtifactsResponse.ArtifactsOption.IsSet)
        {
            writer.WritePropertyName("artifacts");
            JsonSerializer.Serialize(writer, actionArtifactsResponse.Artifacts, jsonSerializerOptions);
        }

        if (actionArtifactsResponse.TotalCountOption.IsSet)
            writer.WriteNumber("total_count", actionArtifactsResponse.TotalCountOption.Value!.Value);
    }
}
