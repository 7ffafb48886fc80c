namespace Mivaza.Net.Model
{
    /// <summary>
    /// Represents the EditGitHookOption model within the Mivaza.Net namespace.
    /// This class is part of the model layer, responsible for defining the structure and behavior of the data.
    /// </summary>
    public class EditGitHookOption : System.ComponentModel.DataAnnotations.IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditGitHookOption" /> class.
        /// </summary>
        /// <param name="content"></param>
        [System.Text.Json.Serialization.JsonConstructor]
        public EditGitHookOption(Mivaza.Net.Client.Option<string?> content = default)
        {
            // Keeps the Option so the converter can tell content that was never supplied, which it
            // leaves out of the JSON, from content that was. Assigning Content, even to null,
            // replaces the Option, and a null then makes the writer throw.
            ContentOption = content;
        }

        /// <summary>
        /// Used to track the state of Content
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<string?> ContentOption { get; private set; }

        /// <summary>
        /// Gets or Sets Content
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("content")]
        public string? Content { get { return this.ContentOption; } set { this.ContentOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            System.Text.StringBuilder output = new();
            output.Append("class EditGitHookOption {\n");

            output.Append("  Content: ").Append(Content).Append("\n");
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
            // No rules here, so validation always passes. A null content is rejected by the
            // converter on both read and write.
            yield break;
        }
    }
}
