namespace Mivaza.Net.Model
{
    /// <summary>
    /// Represents the EditIssueCommentOption model within the Mivaza.Net namespace.
    /// This class is part of the model layer, responsible for defining the structure and behavior of the data.
    /// </summary>
    public class EditIssueCommentOption : System.ComponentModel.DataAnnotations.IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditIssueCommentOption" /> class.
        /// </summary>
        /// <param name="body"></param>
        [System.Text.Json.Serialization.JsonConstructor]
        public EditIssueCommentOption(string body)
        {
            // Body is non-nullable and has no Option wrapper. The converter rejects a missing or
            // null body when reading and a null Body when writing.
            Body = body;
        }

        /// <summary>
        /// Gets or Sets Body
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("body")]
        public string Body { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            System.Text.StringBuilder output = new();
            output.Append("class EditIssueCommentOption {\n");

            // Body is printed as-is, so a long comment makes this text just as long.
            output.Append("  Body: ").Append(Body).Append("\n");
            output.Append("}\n");
            return output.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> System.ComponentModel.DataAnnotations.IValidatableObject.Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext)
        {
            // No rules here, so validation always passes. The checks on body live in the
            // converter.
            yield break;
        }
    }
}
