namespace Mivaza.Net.Model
{
    /// <summary>
    /// Represents the EditIssueOption model within the Mivaza.Net namespace.
    /// This class is part of the model layer, responsible for defining the structure and behavior of the data.
    /// </summary>
    public class EditIssueOption : System.ComponentModel.DataAnnotations.IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditIssueOption" /> class.
        /// </summary>
        /// <param name="assignee"></param>
        /// <param name="assignees"></param>
        /// <param name="body"></param>
        /// <param name="dueDate"></param>
        /// <param name="milestone"></param>
        /// <param name="ref"></param>
        /// <param name="state"></param>
        /// <param name="title"></param>
        /// <param name="unsetDueDate"></param>
        [System.Text.Json.Serialization.JsonConstructor]
        public EditIssueOption(Mivaza.Net.Client.Option<string?> assignee = default, Mivaza.Net.Client.Option<System.Collections.Generic.List<string>?> assignees = default, Mivaza.Net.Client.Option<string?> body = default, Mivaza.Net.Client.Option<System.DateTime?> dueDate = default, Mivaza.Net.Client.Option<long?> milestone = default, Mivaza.Net.Client.Option<string?> @ref = default, Mivaza.Net.Client.Option<string?> state = default, Mivaza.Net.Client.Option<string?> title = default, Mivaza.Net.Client.Option<bool?> unsetDueDate = default)
        {
            // Every field is optional. A default Option means the caller never supplied the field,
            // so it can be told apart from one that was supplied. Each property setter wraps its
            // value in a new Option, so assigning null also counts as supplied.
            AssigneeOption = assignee;
            AssigneesOption = assignees;
            BodyOption = body;
            // DueDate is a DateTime? held in its own Option. A null here is a supplied null, not
            // an absent field, and is separate from UnsetDueDate.
            DueDateOption = dueDate;
            // Milestone is a long? passed through unchanged; no range or sign is checked in this
            // class.
            MilestoneOption = milestone;
            // The parameter is written @ref because ref is a C# keyword. The property maps to the
            // JSON key "ref".
            RefOption = @ref;
            StateOption = state;
            TitleOption = title;
            // The constructor only stores the Options it is given. Nothing here checks that fields
            // agree with each other, for example DueDate against UnsetDueDate.
            UnsetDueDateOption = unsetDueDate;
        }

        /// <summary>
        /// Used to track the state of Assignee
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<string?> AssigneeOption { get; private set; }

        /// <summary>
        /// Gets or Sets Assignee
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("assignee")]
        public string? Assignee { get { return this.AssigneeOption; } set { this.AssigneeOption = new(value); } }

        /// <summary>
        /// Used to track the state of Assignees
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<System.Collections.Generic.List<string>?> AssigneesOption { get; private set; }

        /// <summary>
        /// Gets or Sets Assignees
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("assignees")]
        public System.Collections.Generic.List<string>? Assignees { get { return this.AssigneesOption; } set { this.AssigneesOption = new(value); } }

        /// <summary>
        /// Used to track the state of Body
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<string?> BodyOption { get; private set; }

        /// <summary>
        /// Gets or Sets Body
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("body")]
        public string? Body { get { return this.BodyOption; } set { this.BodyOption = new(value); } }

        /// <summary>
        /// Used to track the state of DueDate
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<System.DateTime?> DueDateOption { get; private set; }

        /// <summary>
        /// Gets or Sets DueDate
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("due_date")]
        public System.DateTime? DueDate { get { return this.DueDateOption; } set { this.DueDateOption = new(value); } }

        /// <summary>
        /// Used to track the state of Milestone
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<long?> MilestoneOption { get; private set; }

        /// <summary>
        /// Gets or Sets Milestone
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("milestone")]
        public long? Milestone { get { return this.MilestoneOption; } set { this.MilestoneOption = new(value); } }

        /// <summary>
        /// Used to track the state of Ref
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<string?> RefOption { get; private set; }

        /// <summary>
        /// Gets or Sets Ref
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("ref")]
        public string? Ref { get { return this.RefOption; } set { this.RefOption = new(value); } }

        /// <summary>
        /// Used to track the state of State
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<string?> StateOption { get; private set; }

        /// <summary>
        /// Gets or Sets State
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("state")]
        public string? State { get { return this.StateOption; } set { this.StateOption = new(value); } }

        /// <summary>
        /// Used to track the state of Title
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<string?> TitleOption { get; private set; }

        /// <summary>
        /// Gets or Sets Title
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("title")]
        public string? Title { get { return this.TitleOption; } set { this.TitleOption = new(value); } }

        /// <summary>
        /// Used to track the state of UnsetDueDate
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<bool?> UnsetDueDateOption { get; private set; }

        /// <summary>
        /// Gets or Sets UnsetDueDate
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("unset_due_date")]
        public bool? UnsetDueDate { get { return this.UnsetDueDateOption; } set { this.UnsetDueDateOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            System.Text.StringBuilder output = new();
            output.Append("class EditIssueOption {\n");

            // A null value appends nothing, so a null field shows as its label followed by an
            // empty value.
            output.Append("  Assignee: ").Append(Assignee).Append("\n");
            // StringBuilder.Append(object) calls List<string>.ToString, which prints the list's
            // type name, not the assignee names.
            output.Append("  Assignees: ").Append(Assignees).Append("\n");
            output.Append("  Body: ").Append(Body).Append("\n");
            // DueDate prints in the current culture's general date format, without any offset or
            // zone marker, so this text is not the JSON form.
            output.Append("  DueDate: ").Append(DueDate).Append("\n");
            output.Append("  Milestone: ").Append(Milestone).Append("\n");
            output.Append("  Ref: ").Append(Ref).Append("\n");
            output.Append("  State: ").Append(State).Append("\n");
            output.Append("  Title: ").Append(Title).Append("\n");
            // A bool prints as True or False, capitalised, unlike the JSON literals.
            output.Append("  UnsetDueDate: ").Append(UnsetDueDate).Append("\n");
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
            // Nothing is validated here, so validation always passes. State, Ref and the other
            // strings are not checked against any set of values, and empty strings are accepted.
            yield break;
        }
    }
}
