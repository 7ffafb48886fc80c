using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;
using System.Text.Json;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// TopicName represents a topic name
    /// </summary>
    public class TopicResponse : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TopicResponse" /> class.
        /// </summary>
        /// <param name="created">created.</param>
        /// <param name="id">id.</param>
        /// <param name="repoCount">repoCount.</param>
        /// <param name="topicName">topicName.</param>
        /// <param name="updated">updated.</param>
        [JsonConstructor]
        public TopicResponse(Option<DateTime?> created = default, Option<long?> id = default, Option<long?> repoCount = default, Option<string> topicName = default, Option<DateTime?> updated = default)
        {
            // An argument left at its default stays unset, and the converter leaves unset fields
            // out of the JSON it writes. Assigning through a property setter wraps the value in a
            // new Option, which marks that field as set.
            CreatedOption = created;
            IdOption = id;
            RepoCountOption = repoCount;
            TopicNameOption = topicName;
            UpdatedOption = updated;
        }

        /// <summary>
        /// Used to track the state of Created
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<DateTime?> CreatedOption { get; private set; }

        /// <summary>
        /// Gets or Sets Created
        /// </summary>
        [JsonPropertyName("created")]
        public DateTime? Created { get { return this.CreatedOption; } set { this.CreatedOption = new(value); } }

        /// <summary>
        /// Used to track the state of Id
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<long?> IdOption { get; private set; }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonPropertyName("id")]
        public long? Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

        /// <summary>
        /// Used to track the state of RepoCount
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<long?> RepoCountOption { get; private set; }

        /// <summary>
        /// Gets or Sets RepoCount
        /// </summary>
        [JsonPropertyName("repo_count")]
        public long? RepoCount { get { return this.RepoCountOption; } set { this.RepoCountOption = new(value); } }

        /// <summary>
        /// Used to track the state of TopicName
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string> TopicNameOption { get; private set; }

        /// <summary>
        /// Gets or Sets TopicName
        /// </summary>
        [JsonPropertyName("topic_name")]
        public string TopicName { get { return this.TopicNameOption; } set { this.TopicNameOption = new(value); } }

        /// <summary>
        /// Used to track the state of Updated
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<DateTime?> UpdatedOption { get; private set; }

        /// <summary>
        /// Gets or Sets Updated
        /// </summary>
        [JsonPropertyName("updated")]
        public DateTime? Updated { get { return this.UpdatedOption; } set { this.UpdatedOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null property appends nothing after its label, so an unset field and a
            // set-but-null field print the same way. Dates here use the current culture's default
            // format, not the converter's CreatedFormat or UpdatedFormat.
            StringBuilder sb = new StringBuilder();
            sb.Append("class TopicResponse {\n");
            sb.Append("  Created: ").Append(Created).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  RepoCount: ").Append(RepoCount).Append("\n");
            sb.Append("  TopicName: ").Append(TopicName).Append("\n");
            sb.Append("  Updated: ").Append(Updated).Append("\n");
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
            // No rules are checked here, so validation always succeeds. Null values are rejected
            // only by the JSON converter, when reading and when writing.
            yield break;
        }
    }
}
