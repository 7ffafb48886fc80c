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
/// IssueMeta basic issue information
/// </summary>
public partial class IssueMeta : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IssueMeta" /> class.
    /// </summary>
    /// <param name="index">index</param>
    /// <param name="owner">owner</param>
    /// <param name="repo">repo</param>
    [JsonConstructor]
    public IssueMeta(Client.Option<long?> index = default, Client.Option<string> owner = default, Client.Option<string> repo = default)
    {
        IndexOption = index;
        OwnerOption = owner;
        RepoOption = repo;
    }

    /// <summary>
    /// Used to track the state of Index
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> IndexOption { get; private set; }

    /// <summary>
    /// Gets or Sets Index
    /// </summary>
    [JsonPropertyName("index")]
    public long? Index { get { return this.IndexOption; } set { this.IndexOption = new(value); } }

    /// <summary>
    /// Used to track the state of Owner
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> OwnerOption { get; private set; }

    /// <summary>
    /// Gets or Sets Owner
    /// </summary>
    [JsonPropertyName("owner")]
    public string Owner { get { return this.OwnerOption; } set { this.OwnerOption = new(value); } }

    /// <summary>
    /// Used to track the state of Repo
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RepoOption { get; private set; }

    /// <summary>
    /// Gets or Sets Repo
    /// </summary>
    [JsonPropertyName("repo")]
    public string Repo { get { return this.RepoOption; } set { this.RepoOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class IssueMeta {\n");
        sb.Append("  Index: ").Append(Index).Append("\n");
        sb.Append("  Owner: ").Append(Owner).Append("\n");
        sb.Append("  Repo: ").Append(Repo).Append("\n");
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
/// A Json converter for type <see cref="IssueMeta" />
/// </summary>
public class IssueMetaJsonConverter : JsonConverter<IssueMeta>
{
    /// <summary>
    /// Deserializes json to <see cref="IssueMeta" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override IssueMeta Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> index = default;
        Client.Option<string> owner = default;
        Client.Option<string> repo = default;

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
                    case "index":
                        index = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "owner":
                        owner = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "repo":
                        repo = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (index.IsSet && index.Value == null)
            throw new ArgumentNullException(nameof(index), "Property is not nullable for class IssueMeta.");

        if (owner.IsSet && owner.Value == null)
            throw new ArgumentNullException(nameof(owner), "Property is not nullable for class IssueMeta.");

        if (repo.IsSet && repo.Value == null)
            throw new ArgumentNullException(nameof(repo), "Property is not nullable for class IssueMeta.");

        return new IssueMeta(index, owner, repo);
    }

    /// <summary>
    /// Serializes a <see cref="IssueMeta" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueMeta"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, IssueMeta issueMeta, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, issueMeta, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="IssueMeta" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueMeta"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, IssueMeta issueMeta, JsonSerializerOptions jsonSerializerOptions)
    {
        if (issueMeta.OwnerOption.IsSet && issueMeta.Owner == null)
            throw new ArgumentNullException(nameof(issueMeta.Owner), "Property is required for class IssueMeta.");

        if (issueMeta.RepoOption.IsSet && issueMeta.Repo == null)
            throw new ArgumentNullException(nameof(issueMeta.Repo), "Property is required for class IssueMeta.");

        if (issueMeta.IndexOption.IsSet)
            writer.WriteNumber("index", issueMeta.IndexOption.Value!.Value);

        if (issueMeta.OwnerOption.IsSet)
            writer.WriteString("owner", issueMeta.Owner);

        if (issueMeta.RepoOption.IsSet)
            writer.WriteString("repo", issueMeta.Repo);
    }
}
