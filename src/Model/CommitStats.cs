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
/// CommitStats is statistics for a RepoCommit
/// </summary>
public partial class CommitStats : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CommitStats" /> class.
    /// </summary>
    /// <param name="additions">additions</param>
    /// <param name="deletions">deletions</param>
    /// <param name="total">total</param>
    [JsonConstructor]
    public CommitStats(Client.Option<long?> additions = default, Client.Option<long?> deletions = default, Client.Option<long?> total = default)
    {
        AdditionsOption = additions;
        DeletionsOption = deletions;
        TotalOption = total;
    }

    /// <summary>
    /// Used to track the state of Additions
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> AdditionsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Additions
    /// </summary>
    [JsonPropertyName("additions")]
    public long? Additions { get { return this.AdditionsOption; } set { this.AdditionsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Deletions
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> DeletionsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Deletions
    /// </summary>
    [JsonPropertyName("deletions")]
    public long? Deletions { get { return this.DeletionsOption; } set { this.DeletionsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Total
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> TotalOption { get; private set; }

    /// <summary>
    /// Gets or Sets Total
    /// </summary>
    [JsonPropertyName("total")]
    public long? Total { get { return this.TotalOption; } set { this.TotalOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CommitStats {\n");
        sb.Append("  Additions: ").Append(Additions).Append("\n");
        sb.Append("  Deletions: ").Append(Deletions).Append("\n");
        sb.Append("  Total: ").Append(Total).Append("\n");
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
/// A Json converter for type <see cref="CommitStats" />
/// </summary>
public class CommitStatsJsonConverter : JsonConverter<CommitStats>
{
    /// <summary>
    /// Deserializes json to <see cref="CommitStats" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CommitStats Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> additions = default;
        Client.Option<long?> deletions = default;
        Client.Option<long?> total = default;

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
                    case "additions":
                        additions = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "deletions":
                        deletions = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "total":
                        total = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    default:
                        break;
                }
            }
        }

        if (additions.IsSet && additions.Value == null)
            throw new ArgumentNullException(nameof(additions), "Property is not nullable for class CommitStats.");

        if (deletions.IsSet && deletions.Value == null)
            throw new ArgumentNullException(nameof(deletions), "Property is not nullable for class CommitStats.");

        if (total.IsSet && total.Value == null)
            throw new ArgumentNullException(nameof(total), "Property is not nullable for class CommitStats.");

        return new CommitStats(additions, deletions, total);
    }

    /// <summary>
    /// Serializes a <see cref="CommitStats" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitStats"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CommitStats commitStats, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, commitStats, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CommitStats" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitStats"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CommitStats commitStats, JsonSerializerOptions jsonSerializerOptions)
    {
        if (commitStats.AdditionsOption.IsSet)
            writer.WriteNumber("additions", commitStats.AdditionsOption.Value!.Value);

        if (commitStats.DeletionsOption.IsSet)
            writer.WriteNumber("deletions", commitStats.DeletionsOption.Value!.Value);

        if (commitStats.TotalOption.IsSet)
            writer.WriteNumber("total", commitStats.TotalOption.Value!.Value);
    }
}
