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
/// FileResponse contains information about a repo's file
/// </summary>
public partial class FileResponse : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FileResponse" /> class.
    /// </summary>
    /// <param name="commit">commit</param>
    /// <param name="content">content</param>
    /// <param name="verification">verification</param>
    [JsonConstructor]
    public FileResponse(Client.Option<FileCommitResponse> commit = default, Client.Option<ContentsResponse> content = default, Client.Option<PayloadCommitVerification> verification = default)
    {
        CommitOption = commit;
        ContentOption = content;
        VerificationOption = verification;
    }

    /// <summary>
    /// Used to track the state of Commit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<FileCommitResponse> CommitOption { get; private set; }

    /// <summary>
    /// Gets or Sets Commit
    /// </summary>
    [JsonPropertyName("commit")]
    public FileCommitResponse Commit { get { return this.CommitOption; } set { this.CommitOption = new(value); } }

    /// <summary>
    /// Used to track the state of Content
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<ContentsResponse> ContentOption { get; private set; }

    /// <summary>
    /// Gets or Sets Content
    /// </summary>
    [JsonPropertyName("content")]
    public ContentsResponse Content { get { return this.ContentOption; } set { this.ContentOption = new(value); } }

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
        sb.Append("class FileResponse {\n");
        sb.Append("  Commit: ").Append(Commit).Append("\n");
        sb.Append("  Content: ").Append(Content).Append("\n");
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
