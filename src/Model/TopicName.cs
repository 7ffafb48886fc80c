using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// TopicName a list of naming topic
    /// </summary>
    public class TopicName : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TopicName" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public TopicName(Option<List<string>?> topics = default)
        {
            // The option is stored as given, so a default argument leaves Topics unset and it is
            // left out when serialized.
            TopicsOption = topics;
        }

        /// <summary>
        /// Used to track the state of Topics
        /// </summary>
        [JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Option<List<string>?> TopicsOption { get; private set; }

        /// <summary>
        /// Gets or Sets Topics
        /// </summary>
        [JsonPropertyName("topics")]
        public List<string>? Topics { get { return TopicsOption; } set { TopicsOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class TopicName {\n");
            // A list appended this way prints its type name rather than its items.
            sb.Append("  Topics: ").Append(Topics).Append("\n");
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
            // No validation rules apply to this model, so validation always succeeds.
            yield break;
        }
    }
}
