using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// RenameUserOption options when renaming a user
    /// </summary>
    public class RenameUserOption : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RenameUserOption" /> class.
        /// </summary>
        /// <param name="newUsername">New username for this user. (required)</param>
        [JsonConstructor]
        public RenameUserOption(string newUsername)
        {
            // Null is stored as given. Nothing here rejects it.
            NewUsername = newUsername;
        }

        /// <summary>
        /// New username for this user.
        /// </summary>
        [JsonPropertyName("new_username")]
        public string NewUsername { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class RenameUserOption {\n");
            // A null NewUsername appends nothing, leaving the line with an empty value.
            sb.Append("  NewUsername: ").Append(NewUsername).Append("\n");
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
            // an empty or null username.
            yield break;
        }
    }
}
