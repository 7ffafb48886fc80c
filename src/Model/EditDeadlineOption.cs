namespace Mivaza.Net.Model
{
    /// <summary>
    /// Represents the EditDeadlineOption model within the Mivaza.Net namespace.
    /// This class is part of the model layer, responsible for defining the structure and behavior of the data.
    /// </summary>
    public class EditDeadlineOption : System.ComponentModel.DataAnnotations.IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditDeadlineOption" /> class.
        /// </summary>
        /// <param name="dueDate"></param>
        [System.Text.Json.Serialization.JsonConstructor]
        public EditDeadlineOption(System.DateTime dueDate)
        {
            // DueDate is a non-nullable DateTime, so every deadline edit carries a value. A JSON
            // body without due_date is rejected by the converter instead of becoming DateTime's
            // default.
            DueDate = dueDate;
        }

        /// <summary>
        /// Gets or Sets DueDate
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("due_date")]
        public System.DateTime DueDate { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            System.Text.StringBuilder output = new();
            output.Append("class EditDeadlineOption {\n");

            // Uses the current culture's default DateTime text, not DueDateFormat, so this output
            // can differ from what goes into the JSON.
            output.Append("  DueDate: ").Append(DueDate).Append("\n");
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
            // Nothing to check here, so validation always passes. The required due_date is
            // enforced when JSON is read.
            yield break;
        }
    }
}
