#nullable enable

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// TimelineComment
    /// </summary>
    public class TimelineComment : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimelineComment" /> class.
        /// </summary>
        [JsonConstructor]
        public TimelineComment(Option<User?> assignee = default, Option<Team?> assigneeTeam = default, Option<string?> body = default, Option<DateTime?> createdAt = default, Option<Issue?> dependentIssue = default, Option<string?> htmlUrl = default, Option<long?> id = default, Option<string?> issueUrl = default, Option<Label?> label = default, Option<Milestone?> milestone = default, Option<string?> newRef = default, Option<string?> newTitle = default, Option<Milestone?> oldMilestone = default, Option<long?> oldProjectId = default, Option<string?> oldRef = default, Option<string?> oldTitle = default, Option<long?> projectId = default, Option<string?> pullRequestUrl = default, Option<string?> refAction = default, Option<Comment?> refComment = default, Option<string?> refCommitSha = default, Option<Issue?> refIssue = default, Option<bool?> removedAssignee = default, Option<User?> resolveDoer = default, Option<long?> reviewId = default, Option<TrackedTime?> trackedTime = default, Option<string?> type = default, Option<DateTime?> updatedAt = default, Option<User?> user = default)
        {
            // Each parameter defaults to default(Option<T>), not to an Option wrapping null. An
            // argument the caller leaves out therefore stays distinct from one passed explicitly
            // as null, and the *Option properties keep that difference. The constructor copies
            // every argument as is, so this difference is not lost here.
            AssigneeOption = assignee;
            AssigneeTeamOption = assigneeTeam;
            BodyOption = body;
            // CreatedAt and UpdatedAt are stored as given, with no check that UpdatedAt comes
            // after CreatedAt and no conversion between time zones.
            CreatedAtOption = createdAt;
            DependentIssueOption = dependentIssue;
            HtmlUrlOption = htmlUrl;
            // Id, ReviewId, ProjectId and OldProjectId take any long value, including zero or a
            // negative number. No range is enforced anywhere in this class.
            IdOption = id;
            IssueUrlOption = issueUrl;
            LabelOption = label;
            MilestoneOption = milestone;
            NewRefOption = newRef;
            NewTitleOption = newTitle;
            // OldMilestone and Milestone are independent fields, as are OldProjectId and
            // ProjectId, OldRef and NewRef, and OldTitle and NewTitle. Nothing here requires that
            // both halves of a pair be set together or that they differ.
            OldMilestoneOption = oldMilestone;
            OldProjectIdOption = oldProjectId;
            OldRefOption = oldRef;
            OldTitleOption = oldTitle;
            ProjectIdOption = projectId;
            PullRequestUrlOption = pullRequestUrl;
            RefActionOption = refAction;
            RefCommentOption = refComment;
            RefCommitShaOption = refCommitSha;
            RefIssueOption = refIssue;
            // RemovedAssignee is a nullable bool wrapped in an Option. The Option records whether
            // the field was given, separately from whether its value is true, false or null.
            RemovedAssigneeOption = removedAssignee;
            ResolveDoerOption = resolveDoer;
            ReviewIdOption = reviewId;
            // TrackedTime, Label, Milestone and the other nested model types are stored by
            // reference as passed in. Changing the passed object after construction changes what
            // this instance later serializes and prints.
            TrackedTimeOption = trackedTime;
            // Type is kept as a plain string with no check against a fixed set of values, so any
            // text the server sends is accepted as is.
            TypeOption = type;
            UpdatedAtOption = updatedAt;
            // Assignments here go through the private setters of the *Option properties, not
            // through the public wrappers. Those public setters would wrap the value in new(value)
            // and mark it as set even when the argument was omitted.
            UserOption = user;
        }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<User?> AssigneeOption { get; private set; }

        /// <summary>
        /// Get or Set Assignee
        /// </summary>
        [JsonPropertyName("assignee")]
        public User? Assignee { get { return this.AssigneeOption; } set { this.AssigneeOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<Team?> AssigneeTeamOption { get; private set; }

        /// <summary>
        /// Get or Set AssigneeTeam
        /// </summary>
        [JsonPropertyName("assignee_team")]
        public Team? AssigneeTeam { get { return this.AssigneeTeamOption; } set { this.AssigneeTeamOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> BodyOption { get; private set; }

        /// <summary>
        /// Get or Set Body
        /// </summary>
        [JsonPropertyName("body")]
        public string? Body { get { return this.BodyOption; } set { this.BodyOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<DateTime?> CreatedAtOption { get; private set; }

        /// <summary>
        /// Get or Set CreatedAt
        /// </summary>
        [JsonPropertyName("created_at")]
        public DateTime? CreatedAt { get { return this.CreatedAtOption; } set { this.CreatedAtOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<Issue?> DependentIssueOption { get; private set; }

        /// <summary>
        /// Get or Set DependentIssue
        /// </summary>
        [JsonPropertyName("dependent_issue")]
        public Issue? DependentIssue { get { return this.DependentIssueOption; } set { this.DependentIssueOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> HtmlUrlOption { get; private set; }

        /// <summary>
        /// Get or Set HtmlUrl
        /// </summary>
        [JsonPropertyName("html_url")]
        public string? HtmlUrl { get { return this.HtmlUrlOption; } set { this.HtmlUrlOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<long?> IdOption { get; private set; }

        /// <summary>
        /// Get or Set Id
        /// </summary>
        [JsonPropertyName("id")]
        public long? Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> IssueUrlOption { get; private set; }

        /// <summary>
        /// Get or Set IssueUrl
        /// </summary>
        [JsonPropertyName("issue_url")]
        public string? IssueUrl { get { return this.IssueUrlOption; } set { this.IssueUrlOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<Label?> LabelOption { get; private set; }

        /// <summary>
        /// Get or Set Label
        /// </summary>
        [JsonPropertyName("label")]
        public Label? Label { get { return this.LabelOption; } set { this.LabelOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<Milestone?> MilestoneOption { get; private set; }

        /// <summary>
        /// Get or Set Milestone
        /// </summary>
        [JsonPropertyName("milestone")]
        public Milestone? Milestone { get { return this.MilestoneOption; } set { this.MilestoneOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> NewRefOption { get; private set; }

        /// <summary>
        /// Get or Set NewRef
        /// </summary>
        [JsonPropertyName("new_ref")]
        public string? NewRef { get { return this.NewRefOption; } set { this.NewRefOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> NewTitleOption { get; private set; }

        /// <summary>
        /// Get or Set NewTitle
        /// </summary>
        [JsonPropertyName("new_title")]
        public string? NewTitle { get { return this.NewTitleOption; } set { this.NewTitleOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<Milestone?> OldMilestoneOption { get; private set; }

        /// <summary>
        /// Get or Set OldMilestone
        /// </summary>
        [JsonPropertyName("old_milestone")]
        public Milestone? OldMilestone { get { return this.OldMilestoneOption; } set { this.OldMilestoneOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<long?> OldProjectIdOption { get; private set; }

        /// <summary>
        /// Get or Set OldProjectId
        /// </summary>
        [JsonPropertyName("old_project_id")]
        public long? OldProjectId { get { return this.OldProjectIdOption; } set { this.OldProjectIdOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> OldRefOption { get; private set; }

        /// <summary>
        /// Get or Set OldRef
        /// </summary>
        [JsonPropertyName("old_ref")]
        public string? OldRef { get { return this.OldRefOption; } set { this.OldRefOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> OldTitleOption { get; private set; }

        /// <summary>
        /// Get or Set OldTitle
        /// </summary>
        [JsonPropertyName("old_title")]
        public string? OldTitle { get { return this.OldTitleOption; } set { this.OldTitleOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<long?> ProjectIdOption { get; private set; }

        /// <summary>
        /// Get or Set ProjectId
        /// </summary>
        [JsonPropertyName("project_id")]
        public long? ProjectId { get { return this.ProjectIdOption; } set { this.ProjectIdOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> PullRequestUrlOption { get; private set; }

        /// <summary>
        /// Get or Set PullRequestUrl
        /// </summary>
        [JsonPropertyName("pull_request_url")]
        public string? PullRequestUrl { get { return this.PullRequestUrlOption; } set { this.PullRequestUrlOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> RefActionOption { get; private set; }

        /// <summary>
        /// Get or Set RefAction
        /// </summary>
        [JsonPropertyName("ref_action")]
        public string? RefAction { get { return this.RefActionOption; } set { this.RefActionOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<Comment?> RefCommentOption { get; private set; }

        /// <summary>
        /// Get or Set RefComment
        /// </summary>
        [JsonPropertyName("ref_comment")]
        public Comment? RefComment { get { return this.RefCommentOption; } set { this.RefCommentOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> RefCommitShaOption { get; private set; }

        /// <summary>
        /// Get or Set RefCommitSha
        /// </summary>
        [JsonPropertyName("ref_commit_sha")]
        public string? RefCommitSha { get { return this.RefCommitShaOption; } set { this.RefCommitShaOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<Issue?> RefIssueOption { get; private set; }

        /// <summary>
        /// Get or Set RefIssue
        /// </summary>
        [JsonPropertyName("ref_issue")]
        public Issue? RefIssue { get { return this.RefIssueOption; } set { this.RefIssueOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> RemovedAssigneeOption { get; private set; }

        /// <summary>
        /// Get or Set RemovedAssignee
        /// </summary>
        [JsonPropertyName("removed_assignee")]
        public bool? RemovedAssignee { get { return this.RemovedAssigneeOption; } set { this.RemovedAssigneeOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<User?> ResolveDoerOption { get; private set; }

        /// <summary>
        /// Get or Set ResolveDoer
        /// </summary>
        [JsonPropertyName("resolve_doer")]
        public User? ResolveDoer { get { return this.ResolveDoerOption; } set { this.ResolveDoerOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<long?> ReviewIdOption { get; private set; }

        /// <summary>
        /// Get or Set ReviewId
        /// </summary>
        [JsonPropertyName("review_id")]
        public long? ReviewId { get { return this.ReviewIdOption; } set { this.ReviewIdOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<TrackedTime?> TrackedTimeOption { get; private set; }

        /// <summary>
        /// Get or Set TrackedTime
        /// </summary>
        [JsonPropertyName("tracked_time")]
        public TrackedTime? TrackedTime { get { return this.TrackedTimeOption; } set { this.TrackedTimeOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> TypeOption { get; private set; }

        /// <summary>
        /// Get or Set Type
        /// </summary>
        [JsonPropertyName("type")]
        public string? Type { get { return this.TypeOption; } set { this.TypeOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<DateTime?> UpdatedAtOption { get; private set; }

        /// <summary>
        /// Get or Set UpdatedAt
        /// </summary>
        [JsonPropertyName("updated_at")]
        public DateTime? UpdatedAt { get { return this.UpdatedAtOption; } set { this.UpdatedAtOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set in the request (IsSet for boolean)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<User?> UserOption { get; private set; }

        /// <summary>
        /// Get or Set User
        /// </summary>
        [JsonPropertyName("user")]
        public User? User { get { return this.UserOption; } set { this.UserOption = new(value); } }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Every field is printed on every call, whether or not it was set, one per line in the
            // declaration order of the properties. The format is "  Name: value" followed by "\n".
            // Nested objects such as User or Issue print through their own ToString, so their text
            // is inserted as is and may span several lines.
            StringBuilder sb = new StringBuilder();
            // The header names the class literally, so renaming the type leaves this text
            // unchanged unless it is edited too.
            sb.Append("class TimelineComment {\n");
            // StringBuilder.Append(object) appends nothing for a null reference, so an unset field
            // and a field set to null both print as an empty value after the label. The output
            // cannot show which of the two applies; read the matching *Option property for that.
            sb.Append("  Assignee: ").Append(Assignee).Append("\n");
            sb.Append("  AssigneeTeam: ").Append(AssigneeTeam).Append("\n");
            sb.Append("  Body: ").Append(Body).Append("\n");
            // A nullable DateTime is boxed here and formatted with the current culture's default
            // pattern, so the same instance can print differently on machines with different
            // regional settings. A null value prints as an empty string.
            sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
            sb.Append("  DependentIssue: ").Append(DependentIssue).Append("\n");
            sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
            // Numeric and boolean nullables print through their own ToString, for example 42 or
            // True, and print empty when they hold no value.
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  IssueUrl: ").Append(IssueUrl).Append("\n");
            sb.Append("  Label: ").Append(Label).Append("\n");
            sb.Append("  Milestone: ").Append(Milestone).Append("\n");
            sb.Append("  NewRef: ").Append(NewRef).Append("\n");
            sb.Append("  NewTitle: ").Append(NewTitle).Append("\n");
            sb.Append("  OldMilestone: ").Append(OldMilestone).Append("\n");
            sb.Append("  OldProjectId: ").Append(OldProjectId).Append("\n");
            sb.Append("  OldRef: ").Append(OldRef).Append("\n");
            sb.Append("  OldTitle: ").Append(OldTitle).Append("\n");
            sb.Append("  ProjectId: ").Append(ProjectId).Append("\n");
            sb.Append("  PullRequestUrl: ").Append(PullRequestUrl).Append("\n");
            sb.Append("  RefAction: ").Append(RefAction).Append("\n");
            sb.Append("  RefComment: ").Append(RefComment).Append("\n");
            sb.Append("  RefCommitSha: ").Append(RefCommitSha).Append("\n");
            sb.Append("  RefIssue: ").Append(RefIssue).Append("\n");
            sb.Append("  RemovedAssignee: ").Append(RemovedAssignee).Append("\n");
            sb.Append("  ResolveDoer: ").Append(ResolveDoer).Append("\n");
            sb.Append("  ReviewId: ").Append(ReviewId).Append("\n");
            sb.Append("  TrackedTime: ").Append(TrackedTime).Append("\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
            sb.Append("  User: ").Append(User).Append("\n");
            // The closing brace is followed by "\n" like every field line, so the returned string
            // always ends in a newline.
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
            // As an iterator with only yield break, this always returns an empty sequence, so
            // validation through IValidatableObject reports no errors for any combination of
            // fields, including all of them unset or null. Any rule added here runs only when a
            // caller invokes validation. Construction and deserialization do not run it.
            yield break;
        }
    }
}
