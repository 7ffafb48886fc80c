using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{ 
    /// <summary>
    /// FileDeleteResponse contains information about a repo&#39;s file that was deleted
    /// </summary>
    public class FileDeleteResponse : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileDeleteResponse" /> class.
        /// </summary>
        /// <param name="commit">commit (default to null).</param>
        /// <param name="content">content (default to null).</param>
        /// <param name="verification">verification (default to null).</param>
        [JsonConstructor]
        public FileDeleteResponse(Option<FileCommitResponse> commit = default, Option<Object> content = default, Option<PayloadCommitVerification> verification = default)
        {
            // Each Option is stored as given, and the private setters leave only these properties
            // to change it later. A property setter wraps any value, null included, in a new
            // Option, marking it present. A null then makes the converter's WriteProperties throw.
            CommitOption = commit;
            ContentOption = content;
            VerificationOption = verification;
        }

        /// <summary>
        /// Gets or Sets Commit
        /// </summary>
        [JsonPropertyName("commit")]
        public FileCommitResponse Commit { get { return this.CommitOption; } set { this.CommitOption = new(value); } }

        /// <summary>
        /// Used to track the state of Commit
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<FileCommitResponse> CommitOption { get; private set; }

        /// <summary>
        /// Gets or Sets Content
        /// </summary>
        [JsonPropertyName("content")]
        public Object Content { get { return this.ContentOption.Value; } set { this.ContentOption = new(value); } }

        /// <summary>
        /// Used to track the state of Content
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<Object> ContentOption { get; private set; }

        /// <summary>
        /// Gets or Sets Verification
        /// </summary>
        [JsonPropertyName("verification")]
        public PayloadCommitVerification Verification { get { return this.VerificationOption; } set { this.VerificationOption = new(value); } }

        /// <summary>
        /// Used to track the state of Verification
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<PayloadCommitVerification> VerificationOption { get; private set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Append(object) writes nothing for null, so an unset field and a null field print the
            // same blank after their label. Content prints through its own ToString.
            StringBuilder sb = new StringBuilder();
            sb.Append("class FileDeleteResponse {\n");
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
            // No rule is checked here. The null checks for these fields sit in the JSON converter.
            yield break;
        }
    }
}
