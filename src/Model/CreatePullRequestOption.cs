using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// CreatePullRequestOption options when creating a pull request
    /// </summary>
    [DataContract]
    public partial class CreatePullRequestOption : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreatePullRequestOption" /> class.
        /// </summary>
        /// <param name="assignee">assignee (optional).</param>
        /// <param name="assignees">assignees (optional).</param>
        /// <param name="base">base (optional).</param>
        /// <param name="body">body (optional).</param>
        /// <param name="dueDate">dueDate (optional).</param>
        /// <param name="head">head (optional).</param>
        /// <param name="labels">labels (optional).</param>
        /// <param name="milestone">milestone (optional).</param>
        /// <param name="reviewers">reviewers (optional).</param>
        /// <param name="teamReviewers">teamReviewers (optional).</param>
        /// <param name="title">title (optional).</param>
        [JsonConstructor]
        public CreatePullRequestOption(Option<string> assignee = default, Option<List<string>> assignees = default, Option<string> @base = default, Option<string> body = default, Option<DateTime?> dueDate = default, Option<string> head = default, Option<List<long>> labels = default, Option<long?> milestone = default, Option<List<string>> reviewers = default, Option<List<string>> teamReviewers = default, Option<string> title = default)
        {
            // Each argument defaults to an unset Option, so fields not passed stay unset and can
            // be told apart from fields explicitly set to null.
            AssigneeOption = assignee;
            AssigneesOption = assignees;
            // The parameter is spelled @base because base is a C# keyword. The property is Base,
            // and the JSON name is "base".
            BaseOption = @base;
            BodyOption = body;
            // DueDate is nullable, so a set option may hold either a date or null.
            DueDateOption = dueDate;
            HeadOption = head;
            // Labels is a list of long values and Milestone a single long?, unlike the
            // string-valued Assignees, Reviewers and TeamReviewers.
            LabelsOption = labels;
            MilestoneOption = milestone;
            ReviewersOption = reviewers;
            TeamReviewersOption = teamReviewers;
            TitleOption = title;
        }

        /// <summary>
        /// Gets or Sets Assignee
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> AssigneeOption { get; private set; }

        /// <summary>
        /// Gets or Sets Assignee
        /// </summary>
        [JsonPropertyName("assignee")]
        public string Assignee { get { return this.AssigneeOption; } set { this.AssigneeOption = new Option<string>(value); } }

        /// <summary>
        /// Gets or Sets Assignees
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<List<string>> AssigneesOption { get; private set; }

        /// <summary>
        /// Gets or Sets Assignees
        /// </summary>
        [JsonPropertyName("assignees")]
        public List<string> Assignees { get { return this.AssigneesOption; } set { this.AssigneesOption = new Option<List<string>>(value); } }

        /// <summary>
        /// Gets or Sets Base
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> BaseOption { get; private set; }

        /// <summary>
        /// Gets or Sets Base
        /// </summary>
        [JsonPropertyName("base")]
        public string Base { get { return this.BaseOption; } set { this.BaseOption = new Option<string>(value); } }

        /// <summary>
        /// Gets or Sets Body
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> BodyOption { get; private set; }

        /// <summary>
        /// Gets or Sets Body
        /// </summary>
        [JsonPropertyName("body")]
        public string Body { get { return this.BodyOption; } set { this.BodyOption = new Option<string>(value); } }

        /// <summary>
        /// Gets or Sets DueDate
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<DateTime?> DueDateOption { get; private set; }

        /// <summary>
        /// Gets or Sets DueDate
        /// </summary>
        [JsonPropertyName("due_date")]
        public DateTime? DueDate { get { return this.DueDateOption; } set { this.DueDateOption = new Option<DateTime?>(value); } }

        /// <summary>
        /// Gets or Sets Head
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> HeadOption { get; private set; }

        /// <summary>
        /// Gets or Sets Head
        /// </summary>
        [JsonPropertyName("head")]
        public string Head { get { return this.HeadOption; } set { this.HeadOption = new Option<string>(value); } }

        /// <summary>
        /// Gets or Sets Labels
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<List<long>> LabelsOption { get; private set; }

        /// <summary>
        /// Gets or Sets Labels
        /// </summary>
        [JsonPropertyName("labels")]
        public List<long> Labels { get { return this.LabelsOption; } set { this.LabelsOption = new Option<List<long>>(value); } }

        /// <summary>
        /// Gets or Sets Milestone
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<long?> MilestoneOption { get; private set; }

        /// <summary>
        /// Gets or Sets Milestone
        /// </summary>
        [JsonPropertyName("milestone")]
        public long? Milestone { get { return this.MilestoneOption; } set { this.MilestoneOption = new Option<long?>(value); } }

        /// <summary>
        /// Gets or Sets Reviewers
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<List<string>> ReviewersOption { get; private set; }

        /// <summary>
        /// Gets or Sets Reviewers
        /// </summary>
        [JsonPropertyName("reviewers")]
        public List<string> Reviewers { get { return this.ReviewersOption; } set { this.ReviewersOption = new Option<List<string>>(value); } }

        /// <summary>
        /// Gets or Sets TeamReviewers
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<List<string>> TeamReviewersOption { get; private set; }

        /// <summary>
        /// Gets or Sets TeamReviewers
        /// </summary>
        [JsonPropertyName("team_reviewers")]
        public List<string> TeamReviewers { get { return this.TeamReviewersOption; } set { this.TeamReviewersOption = new Option<List<string>>(value); } }

        /// <summary>
        /// Gets or Sets Title
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> TitleOption { get; private set; }

        /// <summary>
        /// Gets or Sets Title
        /// </summary>
        [JsonPropertyName("title")]
        public string Title { get { return this.TitleOption; } set { this.TitleOption = new Option<string>(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null field prints nothing after its label.
            StringBuilder sb = new StringBuilder();
            sb.Append("class CreatePullRequestOption {\n");
            sb.Append("  Assignee: ").Append(Assignee).Append("\n");
            // A list prints its type name through Object.ToString, not its items. For example,
            // this gives "System.Collections.Generic.List`1[System.String]", and Labels gives the
            // List`1[System.Int64] form.
            sb.Append("  Assignees: ").Append(Assignees).Append("\n");
            sb.Append("  Base: ").Append(Base).Append("\n");
            sb.Append("  Body: ").Append(Body).Append("\n");
            // DueDate prints in the current culture's date format, so the text can differ between
            // machines.
            sb.Append("  DueDate: ").Append(DueDate).Append("\n");
            sb.Append("  Head: ").Append(Head).Append("\n");
            sb.Append("  Labels: ").Append(Labels).Append("\n");
            sb.Append("  Milestone: ").Append(Milestone).Append("\n");
            sb.Append("  Reviewers: ").Append(Reviewers).Append("\n");
            sb.Append("  TeamReviewers: ").Append(TeamReviewers).Append("\n");
            sb.Append("  Title: ").Append(Title).Append("\n");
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
            // This declares no rules, so validation through IValidatableObject always succeeds
            // here, whichever fields are set or null.
            yield break;
        }
    }
}
