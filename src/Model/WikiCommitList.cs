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
/// WikiCommitList commit/revision list
/// </summary>
public partial class WikiCommitList : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="WikiCommitList" /> class.
    /// </summary>
    /// <param name="commits">commits</param>
    /// <param name="count">count</param>
    [JsonConstructor]
    public WikiCommitList(Client.Option<List<WikiCommit>> commits = default, Client.Option<long?> count = default)
    {
        CommitsOption = commits;
        CountOption = count;
    }

    /// <summary>
    /// Used to track the state of Commits
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<WikiCommit>> CommitsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Commits
    /// </summary>
    [JsonPropertyName("commits")]
    public List<WikiCommit> Commits { get { return this.CommitsOption; } set { this.CommitsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Count
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> CountOption { get; private set; }

    /// <summary>
    /// Gets or Sets Count
    /// </summary>
    [JsonPropertyName("count")]
    public long? Count { get { return this.CountOption; } set { this.CountOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class WikiCommitList {\n");
        sb.Append("  Commits: ").Append(Commits).Append("\n");
        sb.Append("  Count: ").Append(Count).Append("\n");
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
/// A Json converter for type <see cref="WikiCommitList" />
/// </summary>
public class WikiCommitListJsonConverter : JsonConverter<WikiCommitList>
{
    /// <summary>
    /// Deserializes json to <see cref="WikiCommitList" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override WikiCommitList Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<WikiCommit>> commits = default;
        Client.Option<long?> count = default;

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
                        commits = new Client.Option<List<WikiCommit>>(JsonSerializer.Deserialize<List<WikiCommit>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "count":
                        count = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    default:
                        break;
                }
            }
        }

        if (commits.IsSet && commits.Value == null)
            throw new ArgumentNullException(nameof(commits), "Property is not nullable for class WikiCommitList.");

        if (count.IsSet && count.Value == null)
            throw new ArgumentNullException(nameof(count), "Property is not nullable for class WikiCommitList.");

        return new WikiCommitList(commits, count);
    }

    /// <summary>
    /// Serializes a <see cref="WikiCommitList" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="wikiCommitList"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, WikiCommitList wikiCommitList, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, wikiCommitList, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="WikiCommitList" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="wikiCommitList"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, WikiCommitList wikiCommitList, JsonSerializerOptions jsonSerializerOptions)
    {
        if (wikiCommitList.CommitsOption.IsSet && wikiCommitList.Commits == null)
            throw new ArgumentNullException(nameof(wikiCommitList.Commits), "Property is required for class WikiCommitList.");

        if (wikiCommitList.CommitsOption.IsSet)
        {
            writer.WritePropertyName("commits");
            JsonSerializer.Serialize(writer, wikiCommitList.Commits, jsonSerializerOptions);
        }

        if (wikiCommitList.CountOption.IsSet)
            writer.WriteNumber("count", wikiCommitList.CountOption.Value!.Value);
    }
}
