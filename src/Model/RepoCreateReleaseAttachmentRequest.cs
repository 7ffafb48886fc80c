#nullable disable
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// RepoCreateReleaseAttachmentRequest holds the attachment to upload to a release
/// </summary>
public partial class RepoCreateReleaseAttachmentRequest : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RepoCreateReleaseAttachmentRequest" /> class.
    /// </summary>
    /// <param name="attachment">attachment</param>
    [JsonConstructor]
    public RepoCreateReleaseAttachmentRequest(Client.Option<Stream> attachment = default)
    {
        AttachmentOption = attachment;
    }

    /// <summary>
    /// Used to track the state of Attachment
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Stream> AttachmentOption { get; private set; }

    /// <summary>
    /// Gets or Sets Attachment
    /// </summary>
    [JsonPropertyName("attachment")]
    public Stream Attachment { get { return this.AttachmentOption; } set { this.AttachmentOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class RepoCreateReleaseAttachmentRequest {\n");
        sb.Append("  Attachment: ").Append(Attachment).Append("\n");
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
