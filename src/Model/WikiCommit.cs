#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Text;
using System.Text.Json.Serialization;
using System.Text.Json;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// WikiCommit page commit/revision
    /// </summary>
    public class WikiCommit : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WikiCommit" /> class.
        /// </summary>
        /// <param name="author">author.</param>
        /// <param name="commiter">commiter.</param>
        /// <param name="message">message.</param>
        /// <param name="sha">sha.</param>
        [JsonConstructor]
        public WikiCommit(Option<CommitUser?> author = default, Option<CommitUser?> commiter = default, Option<string?> message = default, Option<string?> sha = default)
        {
            // With all defaults every field stays unset, so the converter writes an empty object
            // for new WikiCommit().
            AuthorOption = author;
            CommiterOption = commiter;
            // Assigning a property later, even to null, marks its field as set. A set null then
            // fails serialization instead of being left out.
            MessageOption = message;
            ShaOption = sha;
        }

        /// <summary>
        /// Used to track the state of Author
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<CommitUser?> AuthorOption { get; private set; }

        /// <summary>
        /// Gets or Sets Author
        /// </summary>
        [JsonPropertyName("author")]
        public CommitUser Author { get { return this.AuthorOption; } set { this.AuthorOption = new Option<CommitUser?>(value); } }

        /// <summary>
        /// Used to track the state of Commiter
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<CommitUser?> CommiterOption { get; private set; }

        /// <summary>
        /// Gets or Sets Commiter
        /// </summary>
        [JsonPropertyName("commiter")]
        public CommitUser Commiter { get { return this.CommiterOption; } set { this.CommiterOption = new Option<CommitUser?>(value); } }

        /// <summary>
        /// Used to track the state of Message
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string?> MessageOption { get; private set; }

        /// <summary>
        /// Gets or Sets Message
        /// </summary>
        [JsonPropertyName("message")]
        public string Message { get { return this.MessageOption; } set { this.MessageOption = new Option<string?>(value); } }

        /// <summary>
        /// Used to track the state of Sha
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string?> ShaOption { get; private set; }

        /// <summary>
        /// Gets or Sets Sha
        /// </summary>
        [JsonPropertyName("sha")]
        public string Sha { get { return this.ShaOption; } set { this.ShaOption = new Option<string?>(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class WikiCommit {\n");
            // Appending a null adds nothing, so a null field prints as an empty value. Author and
            // Commiter print through their own ToString.
            sb.Append("  Author: ").Append(Author).Append("\n");
            sb.Append("  Commiter: ").Append(Commiter).Append("\n");
            sb.Append("  Message: ").Append(Message).Append("\n");
            sb.Append("  Sha: ").Append(Sha).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No constraints are checked, so validation always succeeds.
            yield break;
        }
    }
}
