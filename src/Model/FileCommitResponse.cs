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
/// FileCommitResponse contains information generated from a Git commit for a repo's file
/// </summary>
public partial class FileCommitResponse : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FileCommitResponse" /> class.
    /// </summary>
    /// <param name="author">author</param>
    /// <param name="committer">committer</param>
    /// <param name="created">created</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="message">message</param>
    /// <param name="parents">parents</param>
    /// <param name="sha">sha</param>
    /// <param name="tree">tree</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public FileCommitResponse(Client.Option<CommitUser> author = default, Client.Option<CommitUser> committer = default, Client.Option<DateTime?> created = default, Client.Option<string> htmlUrl = default, Client.Option<string> message = default, Client.Option<List<CommitMeta>> parents = default, Client.Option<string> sha = default, Client.Option<CommitMeta> tree = default, Client.Option<string> url = default)
    {
        AuthorOption = author;
        CommitterOption = committer;
        CreatedOption = created;
        HtmlUrlOption = htmlUrl;
        MessageOption = message;
        ParentsOption = parents;
        ShaOption = sha;
        TreeOption = tree;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of Author
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<CommitUser> AuthorOption { get; private set; }

    /// <summary>
    /// Gets or Sets Author
    /// </summary>
    [JsonPropertyName("author")]
    public CommitUser Author { get { return this.AuthorOption; } set { this.AuthorOption = new(value); } }

    /// <summary>
    /// Used to track the state of Committer
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<CommitUser> CommitterOption { get; private set; }

    /// <summary>
    /// Gets or Sets Committer
    /// </summary>
    [JsonPropertyName("committer")]
    public CommitUser Committer { get { return this.CommitterOption; } set { this.CommitterOption = new(value); } }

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
    /// Used to track the state of Message
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> MessageOption { get; private set; }

    /// <summary>
    /// Gets or Sets Message
    /// </summary>
    [JsonPropertyName("message")]
    public string Message { get { return this.MessageOption; } set { this.MessageOption = new(value); } }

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
    /// Used to track the state of Tree
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<CommitMeta> TreeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Tree
    /// </summary>
    [JsonPropertyName("tree")]
    public CommitMeta Tree { get { return this.TreeOption; } set { this.TreeOption = new(value); } }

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
        StringBuilder sb = new StringBuilder();
        sb.Append("class FileCommitResponse {\n");
        sb.Append("  Author: ").Append(Author).Append("\n");
        sb.Append("  Committer: ").Append(Committer).Append("\n");
        sb.Append("  Created: ").Append(Created).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
        sb.Append("  Parents: ").Append(Parents).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  Tree: ").Append(Tree).Append("\n");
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
        yield break;
    }
}
