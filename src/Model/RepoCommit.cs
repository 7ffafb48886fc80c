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
/// RepoCommit contains information of a commit in the context of a repository
/// </summary>
public partial class RepoCommit : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RepoCommit" /> class.
    /// </summary>
    /// <param name="author">author</param>
    /// <param name="committer">committer</param>
    /// <param name="message">message</param>
    /// <param name="tree">tree</param>
    /// <param name="url">url</param>
    /// <param name="verification">verification</param>
    [JsonConstructor]
    public RepoCommit(Client.Option<CommitUser> author = default, Client.Option<CommitUser> committer = default, Client.Option<string> message = default, Client.Option<CommitMeta> tree = default, Client.Option<string> url = default, Client.Option<PayloadCommitVerification> verification = default)
    {
        AuthorOption = author;
        CommitterOption = committer;
        MessageOption = message;
        TreeOption = tree;
        UrlOption = url;
        VerificationOption = verification;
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
    /// Used to track the state of Verification
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<PayloadCommitVerification> VerificationOption { get; private set; }

    /// <summary>
    /// Gets or Sets Verification
    /// </summary>
    [JsonPropertyName("verification")]
    public PayloadCommitVerification Verification { get { return this.VerificationOption; } set { this.VerificationOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class RepoCommit {\n");
        sb.Append("  Author: ").Append(Author).Append("\n");
        sb.Append("  Committer: ").Append(Committer).Append("\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
        sb.Append("  Tree: ").Append(Tree).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
        sb.Append("  Verification: ").Append(Verification).Append("\n");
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
