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
/// Compare represents a comparison between two commits
/// </summary>
public partial class Compare : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Compare" /> class.
    /// </summary>
    /// <param name="commits">commits</param>
    /// <param name="totalCommits">totalCommits</param>
    [JsonConstructor]
    public Compare(Client.Option<List<Commit>> commits = default, Client.Option<long?> totalCommits = default)
    {
        CommitsOption = commits;
        TotalCommitsOption = totalCommits;
    }

    /// <summary>
    /// Used to track the state of Commits
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<Commit>> CommitsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Commits
    /// </summary>
    [JsonPropertyName("commits")]
    public List<Commit> Commits { get { return this.CommitsOption; } set { this.CommitsOption = new(value); } }

    /// <summary>
    /// Used to track the state of TotalCommits
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> TotalCommitsOption { get; private set; }

    /// <summary>
    /// Gets or Sets TotalCommits
    /// </summary>
    [JsonPropertyName("total_commits")]
    public long? TotalCommits { get { return this.TotalCommitsOption; } set { this.TotalCommitsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Compare {\n");
        sb.Append("  Commits: ").Append(Commits).Append("\n");
        sb.Append("  TotalCommits: ").Append(TotalCommits).Append("\n");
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
/// A Json converter for type <see cref="Compare" />
/// </summary>
public class CompareJsonConverter : JsonConverter<Compare>
{
    /// <summary>
    /// Deserializes json to <see cref="Compare" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Compare Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<Commit>> commits = default;
        Client.Option<long?> totalCommits = default;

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
                    case "commits":
                        commits = new Client.Option<List<Commit>>(JsonSerializer.Deserialize<List<Commit>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "total_commits":
                        totalCommits = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    default:
                        break;
                }
            }
        }

        if (commits.IsSet && commits.Value == null)
            throw new ArgumentNullException(nameof(commits), "Property is not nullable for class Compare.");

        if (totalCommits.IsSet && totalCommits.Value == null)
            throw new ArgumentNullException(nameof(totalCommits), "Property is not nullable for class Compare.");

        return new Compare(commits, totalCommits);
    }

    /// <summary>
    /// Serializes a <see cref="Compare" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="compare"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Compare compare, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, compare, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Compare" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="compare"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Compare compare, JsonSerializerOptions jsonSerializerOptions)
    {
        if (compare.CommitsOption.IsSet && compare.Commits == null)
            throw new ArgumentNullException(nameof(compare.Commits), "Property is required for class Compare.");

        if (compare.CommitsOption.IsSet)
        {
            writer.WritePropertyName("commits");
            JsonSerializer.Serialize(writer, compare.Commits, jsonSerializerOptions);
        }

        if (compare.TotalCommitsOption.IsSet)
            writer.WriteNumber("total_commits", compare.TotalCommitsOption.Value!.Value);
    }
}
