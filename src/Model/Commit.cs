/*
 * Models a commit with ten optional fields, several of them nested models or lists, and converts
 * it to and from JSON through CommitJsonConverter. Read walks one object's tokens, hands nested
 * values such as "commit", "files" and "stats" to JsonSerializer with the caller's options, and
 * builds the Commit from the collected options. Read lets author, committer, files and stats be
 * null and refuses a null for commit, created, html_url, parents, sha and url. Write opens an
 * object and hands off to WriteProperties, which emits only set fields, writing null for the
 * nullable nested ones.
 */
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
/// Commit contains information generated from a Git commit
/// </summary>
public partial class Commit : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Commit" /> class.
    /// </summary>
    /// <param name="author">author</param>
    /// <param name="repoCommit">repoCommit</param>
    /// <param name="committer">committer</param>
    /// <param name="created">created</param>
    /// <param name="files">files</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="parents">parents</param>
    /// <param name="sha">sha</param>
    /// <param name="stats">stats</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public Commit(Client.Option<User> author = default, Client.Option<RepoCommit> repoCommit = default, Client.Option<User> committer = default, Client.Option<DateTime?> created = default, Client.Option<List<CommitAffectedFiles>> files = default, Client.Option<string> htmlUrl = default, Client.Option<List<CommitMeta>> parents = default, Client.Option<string> sha = default, Client.Option<CommitStats> stats = default, Client.Option<string> url = default)
    {
        // The JSON name "commit" arrives as repoCommit and is kept in RepoCommitOption; the
        // parameter order here is the order Read passes its locals in.
        AuthorOption = author;
        RepoCommitOption = repoCommit;
        CommitterOption = committer;
        CreatedOption = created;
        FilesOption = files;
        HtmlUrlOption = htmlUrl;
        ParentsOption = parents;
        ShaOption = sha;
        StatsOption = stats;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of Author
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<User> AuthorOption { get; private set; }

    /// <summary>
    /// Gets or Sets Author
    /// </summary>
    [JsonPropertyName("author")]
    public User Author { get { return this.AuthorOption; } set { this.AuthorOption = new(value); } }

    /// <summary>
    /// Used to track the state of RepoCommit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<RepoCommit> RepoCommitOption { get; private set; }

    /// <summary>
    /// Gets or Sets RepoCommit
    /// </summary>
    [JsonPropertyName("commit")]
    public RepoCommit RepoCommit { get { return this.RepoCommitOption; } set { this.RepoCommitOption = new(value); } }

    /// <summary>
    /// Used to track the state of Committer
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<User> CommitterOption { get; private set; }

    /// <summary>
    /// Gets or Sets Committer
    /// </summary>
    [JsonPropertyName("committer")]
    public User Committer { get { return this.CommitterOption; } set { this.CommitterOption = new(value); } }

    /// <summary>
    /// Used to track the state of Created
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Created
    /// </summary>
    [JsonPropertyName("created")]
    public DateTime? Created { get { return this.CreatedOption; } set { this.CreatedOption = new(value); } }

    /// <summary>
    /// Used to track the state of Files
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<CommitAffectedFiles>> FilesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Files
    /// </summary>
    [JsonPropertyName("files")]
    public List<CommitAffectedFiles> Files { get { return this.FilesOption; } set { this.FilesOption = new(value); } }

    /// <summary>
    /// Used to track the state of HtmlUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> HtmlUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets HtmlUrl
    /// </summary>
    [JsonPropertyName("html_url")]
    public string HtmlUrl { get { return this.HtmlUrlOption; } set { this.HtmlUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of Parents
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<CommitMeta>> ParentsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Parents
    /// </summary>
    [JsonPropertyName("parents")]
    public List<CommitMeta> Parents { get { return this.ParentsOption; } set { this.ParentsOption = new(value); } }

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
    /// Used to track the state of Stats
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<CommitStats> StatsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Stats
    /// </summary>
    [JsonPropertyName("stats")]
    public CommitStats Stats { get { return this.StatsOption; } set { this.StatsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Url
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets Url
    /// </summary>
    [JsonPropertyName("url")]
    public string Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Files and Parents are lists appended through Append(object), which calls List's ToString
        // and so shows the list's type name, not its elements.
        StringBuilder sb = new StringBuilder();
        sb.Append("class Commit {\n");
        sb.Append("  Author: ").Append(Author).Append("\n");
        sb.Append("  RepoCommit: ").Append(RepoCommit).Append("\n");
        sb.Append("  Committer: ").Append(Committer).Append("\n");
        sb.Append("  Created: ").Append(Created).Append("\n");
        sb.Append("  Files: ").Append(Files).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  Parents: ").Append(Parents).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  Stats: ").Append(Stats).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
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
        // No results are yielded, so data-annotation validation of a Commit always passes; null
        // checks live only in the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="Commit" />
/// </summary>
public class CommitJsonConverter : JsonConverter<Commit>
{
    /// <summary>
    /// The format to use to serialize Created
    /// </summary>
    public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="Commit" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Commit Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth lets the loop stop only at the end token of this object: the commit's
        // own property names are one level deeper, while names inside "commit", "files" or "stats"
        // are deeper still.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Any token other than an object or array start raises JsonException before reading
        // begins.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<User> author = default;
        Client.Option<RepoCommit> repoCommit = default;
        Client.Option<User> committer = default;
        Client.Option<DateTime?> created = default;
        Client.Option<List<CommitAffectedFiles>> files = default;
        Client.Option<string> htmlUrl = default;
        Client.Option<List<CommitMeta>> parents = default;
        Client.Option<string> sha = default;
        Client.Option<CommitStats> stats = default;
        Client.Option<string> url = default;

        while (utf8JsonReader.Read())
        {
            // A nested object or array also ends with an end token, but at a greater depth, so
            // only the one matching the start depth ends the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Names at any other depth are skipped, so a field name inside an ignored nested value
            // cannot overwrite a Commit field.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Steps onto the value token so that each case reads the value rather than the
                // name.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "author":
                        // The nested User is consumed whole and the reader is left on its last
                        // token; a JSON null gives a null User, which is kept.
                        author = new Client.Option<User>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "commit":
                        // The "commit" key fills repoCommit; if it holds JSON null, the check
                        // after the loop throws.
                        repoCommit = new Client.Option<RepoCommit>(JsonSerializer.Deserialize<RepoCommit>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "committer":
                        committer = new Client.Option<User>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "created":
                        // A JSON null is stored as a set Option holding null and later refused;
                        // otherwise the serializer parses the date, and CreatedFormat plays no
                        // part in reading.
                        created = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "files":
                        // An empty array gives an empty list and a JSON null gives a null list;
                        // unlike parents, a null files value is allowed.
                        files = new Client.Option<List<CommitAffectedFiles>>(JsonSerializer.Deserialize<List<CommitAffectedFiles>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "html_url":
                        // GetString yields null for a JSON null, which is then refused, and throws
                        // InvalidOperationException for a number or boolean.
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "parents":
                        // Same list handling as files, but a null here is rejected after the loop,
                        // while an empty array passes.
                        parents = new Client.Option<List<CommitMeta>>(JsonSerializer.Deserialize<List<CommitMeta>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "sha":
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "stats":
                        stats = new Client.Option<CommitStats>(JsonSerializer.Deserialize<CommitStats>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // An unknown property is ignored and the loop walks through its value token by
                    // token.
                    default:
                        break;
                }
            }
        }

        // Six fields are refused only when present with a null value: {"sha": null} throws
        // ArgumentNullException naming sha, while a JSON object lacking sha passes with Sha unset.
        if (repoCommit.IsSet && repoCommit.Value == null)
            throw new ArgumentNullException(nameof(repoCommit), "Property is not nullable for class Commit.");

        if (created.IsSet && created.Value == null)
            throw new ArgumentNullException(nameof(created), "Property is not nullable for class Commit.");

        if (htmlUrl.IsSet && htmlUrl.Value == null)
            throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class Commit.");

        if (parents.IsSet && parents.Value == null)
            throw new ArgumentNullException(nameof(parents), "Property is not nullable for class Commit.");

        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class Commit.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class Commit.");

        // Arguments go by position, so author and committer, both User options, must stay in
        // constructor order or they would swap silently.
        return new Commit(author, repoCommit, committer, created, files, htmlUrl, parents, sha, stats, url);
    }

    /// <summary>
    /// Serializes a <see cref="Commit" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commit"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Commit commit, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write supplies only the braces; WriteProperties writes the name/value pairs and can be
        // called inside an object opened elsewhere.
        writer.WriteStartObject();

        WriteProperties(writer, commit, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Commit" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commit"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Commit commit, JsonSerializerOptions jsonSerializerOptions)
    {
        // These five checks run before anything is written, so a set-but-null required field
        // throws before the first property reaches the writer.
        if (commit.RepoCommitOption.IsSet && commit.RepoCommit == null)
            throw new ArgumentNullException(nameof(commit.RepoCommit), "Property is required for class Commit.");

        if (commit.HtmlUrlOption.IsSet && commit.HtmlUrl == null)
            throw new ArgumentNullException(nameof(commit.HtmlUrl), "Property is required for class Commit.");

        if (commit.ParentsOption.IsSet && commit.Parents == null)
            throw new ArgumentNullException(nameof(commit.Parents), "Property is required for class Commit.");

        if (commit.ShaOption.IsSet && commit.Sha == null)
            throw new ArgumentNullException(nameof(commit.Sha), "Property is required for class Commit.");

        if (commit.UrlOption.IsSet && commit.Url == null)
            throw new ArgumentNullException(nameof(commit.Url), "Property is required for class Commit.");

        // A set author holding null is written as "author": null; an unset author is omitted.
        if (commit.AuthorOption.IsSet)
            if (commit.AuthorOption.Value != null)
            {
                writer.WritePropertyName("author");
                JsonSerializer.Serialize(writer, commit.Author, jsonSerializerOptions);
            }
            else
                writer.WriteNull("author");

        // RepoCommit has no null branch because the check above already refused a set-but-null
        // value, so reaching here means it holds an object.
        if (commit.RepoCommitOption.IsSet)
        {
            writer.WritePropertyName("commit");
            JsonSerializer.Serialize(writer, commit.RepoCommit, jsonSerializerOptions);
        }

        if (commit.CommitterOption.IsSet)
            if (commit.CommitterOption.Value != null)
            {
                writer.WritePropertyName("committer");
                JsonSerializer.Serialize(writer, commit.Committer, jsonSerializerOptions);
            }
            else
                writer.WriteNull("committer");

        // Written with the static CreatedFormat in invariant culture, so changing that property
        // affects every Commit serialized afterwards.
        if (commit.CreatedOption.IsSet)
            writer.WriteString("created", commit.CreatedOption.Value!.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

        // Files follows the same rule as author: a set null list becomes "files": null, an empty
        // list becomes [].
        if (commit.FilesOption.IsSet)
            if (commit.FilesOption.Value != null)
            {
                writer.WritePropertyName("files");
                JsonSerializer.Serialize(writer, commit.Files, jsonSerializerOptions);
            }
            else
                writer.WriteNull("files");

        if (commit.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", commit.HtmlUrl);

        // Like commit, parents is serialized without a null branch, relying on the required check
        // above.
        if (commit.ParentsOption.IsSet)
        {
            writer.WritePropertyName("parents");
            JsonSerializer.Serialize(writer, commit.Parents, jsonSerializerOptions);
        }

        if (commit.ShaOption.IsSet)
            writer.WriteString("sha", commit.Sha);

        // A set stats holding null is written as "stats": null; otherwise the nested object is
        // serialized with the same options.
        if (commit.StatsOption.IsSet)
            if (commit.StatsOption.Value != null)
            {
                writer.WritePropertyName("stats");
                JsonSerializer.Serialize(writer, commit.Stats, jsonSerializerOptions);
            }
            else
                writer.WriteNull("stats");

        // The url check above guarantees a set url is not null here, so WriteString always writes
        // a string value.
        if (commit.UrlOption.IsSet)
            writer.WriteString("url", commit.Url);
    }
}
