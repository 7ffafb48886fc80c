using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// RenameOrgOption options when renaming an organization
    /// </summary>
    public class RenameOrgOption : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RenameOrgOption" /> class.
        /// </summary>
        /// <param name="newName">New username for this org. (required)</param>
        [JsonConstructor]
        public RenameOrgOption(string newName)
        {
            // Null is stored as given. It is rejected only when the converter writes the object.
            NewName = newName;
        }

        /// <summary>
        /// New username for this org.
        /// </summary>
        [JsonPropertyName("new_name")]
        public string NewName { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class RenameOrgOption {\n");
            // A null NewName appends nothing, leaving the line with an empty value.
            sb.Append("  NewName: ").Append(NewName).Append("\n");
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
            // No rules are declared, so validation always reports this object as valid, even with
            // an empty or null name.
            yield break;
        }
    }
}
