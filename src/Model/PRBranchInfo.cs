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
/// PRBranchInfo information about a branch of a pull request
/// </summary>
public partial class PRBranchInfo : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PRBranchInfo" /> class.
    /// </summary>
    /// <param name="label">label</param>
    /// <param name="varRef">varRef</param>
    /// <param name="sha">sha</param>
    /// <param name="repoId">repoId</param>
    /// <param name="repo">repo</param>
    [JsonConstructor]
    public PRBranchInfo(Client.Option<string> label = default, Client.Option<string> varRef = default, Client.Option<string> sha = default, Client.Option<long?> repoId = default, Client.Option<Repository> repo = default)
    {
        LabelOption = label;
        RefOption = varRef;
        ShaOption = sha;
        RepoIdOption = repoId;
        RepoOption = repo;
    }

    /// <summary>
    /// Used to track the state of Label
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> LabelOption { get; private set; }

    /// <summary>
    /// Gets or Sets Label
    /// </summary>
    [JsonPropertyName("label")]
    public string Label { get { return this.LabelOption; } set { this.LabelOption = new(value); } }

    /// <summary>
    /// Used to track the state of Ref
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RefOption { get; private set; }

    /// <summary>
    /// Gets or Sets Ref
    /// </summary>
    [JsonPropertyName("ref")]
    public string Ref { get { return this.RefOption; } set { this.RefOption = new(value); } }

    /// <summary>
    /// Used to track the state of Sha
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ShaOption { get; private set; }

    /// <summary>
    /// Gets or Sets Sha
    /// </summary>
    [JsonPropertyName("sha")]
    public string Sha { get { return this.ShaOption; } set { this.ShaOption = new(value); } }

    /// <summary>
    /// Used to track the state of RepoId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> RepoIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets RepoId
    /// </summary>
    [JsonPropertyName("repo_id")]
    public long? RepoId { get { return this.RepoIdOption; } set { this.RepoIdOption = new(value); } }

    /// <summary>
    /// Used to track the state of Repo
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Repository> RepoOption { get; private set; }

    /// <summary>
    /// Gets or Sets Repo
    /// </summary>
    [JsonPropertyName("repo")]
    public Repository Repo { get { return this.RepoOption; } set { this.RepoOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class PRBranchInfo {\n");
        sb.Append("  Label: ").Append(Label).Append("\n");
        sb.Append("  Ref: ").Append(Ref).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  RepoId: ").Append(RepoId).Append("\n");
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
/// A Json converter for type <see cref="PRBranchInfo" />
/// </summary>
public class PRBranchInfoJsonConverter : JsonConverter<PRBranchInfo>
{
    /// <summary>
    /// Deserializes json to <see cref="PRBranchInfo" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override PRBranchInfo Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> label = default;
        Client.Option<string> varRef = default;
        Client.Option<string> sha = default;
        Client.Option<long?> repoId = default;
        Client.Option<Repository> repo = default;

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
                    case "label":
                        label = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "ref":
                        varRef = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "sha":
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "repo_id":
                        repoId = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "repo":
                        repo = new Client.Option<Repository>(JsonSerializer.Deserialize<Repository>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (label.IsSet && label.Value == null)
            throw new ArgumentNullException(nameof(label), "Property is not nullable for class PRBranchInfo.");

        if (varRef.IsSet && varRef.Value == null)
            throw new ArgumentNullException(nameof(varRef), "Property is not nullable for class PRBranchInfo.");

        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class PRBranchInfo.");

        if (repoId.IsSet && repoId.Value == null)
            throw new ArgumentNullException(nameof(repoId), "Property is not nullable for class PRBranchInfo.");

        if (repo.IsSet && repo.Value == null)
            throw new ArgumentNullException(nameof(repo), "Property is not nullable for class PRBranchInfo.");

        return new PRBranchInfo(label, varRef, sha, repoId, repo);
    }

    /// <summary>
    /// Serializes a <see cref="PRBranchInfo" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="pRBranchInfo"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, PRBranchInfo pRBranchInfo, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, pRBranchInfo, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="PRBranchInfo" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="pRBranchInfo"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, PRBranchInfo pRBranchInfo, JsonSerializerOptions jsonSerializerOptions)
    {
        if (pRBranchInfo.LabelOption.IsSet && pRBranchInfo.Label == null)
            throw new ArgumentNullException(nameof(pRBranchInfo.Label), "Property is required for class PRBranchInfo.");

        if (pRBranchInfo.RefOption.IsSet && pRBranchInfo.Ref == null)
            throw new ArgumentNullException(nameof(pRBranchInfo.Ref), "Property is required for class PRBranchInfo.");

        if (pRBranchInfo.ShaOption.IsSet && pRBranchInfo.Sha == null)
            throw new ArgumentNullException(nameof(pRBranchInfo.Sha), "Property is required for class PRBranchInfo.");

        if (pRBranchInfo.RepoOption.IsSet && pRBranchInfo.Repo == null)
            throw new ArgumentNullException(nameof(pRBranchInfo.Repo), "Property is required for class PRBranchInfo.");

        if (pRBranchInfo.LabelOption.IsSet)
            writer.WriteString("label", pRBranchInfo.Label);

        if (pRBranchInfo.RefOption.IsSet)
            writer.WriteString("ref", pRBranchInfo.Ref);

        if (pRBranchInfo.ShaOption.IsSet)
            writer.WriteString("sha", pRBranchInfo.Sha);

        if (pRBranchInfo.RepoIdOption.IsSet)
            writer.WriteNumber("repo_id", pRBranchInfo.RepoIdOption.Value!.Value);

        if (pRBranchInfo.RepoOption.IsSet)
        {
            writer.WritePropertyName("repo");
            JsonSerializer.Serialize(writer, pRBranchInfo.Repo, jsonSerializerOptions);
        }
    }
}
