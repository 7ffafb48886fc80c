/*
 * Converts TimelineComment to and from JSON with System.Text.Json, mapping each snake_case JSON
 * name to one constructor argument. Read walks the tokens of one object and keeps each recognized
 * member in a local Option, so a member that never appeared stays distinct from one that was read.
 * It rejects members that were present but null, then builds the model in a single constructor
 * call. Write wraps WriteProperties in braces; WriteProperties checks the reference-typed members
 * first, then writes only the members whose Option is set. Two static format strings, shared by
 * every instance, control how the two DateTime members are written.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model {
    /// <summary>
    /// A <see cref="JsonConverter"/> for <see cref="TimelineComment"/>
    /// </summary>
    public class TimelineCommentJsonConverter : JsonConverter<TimelineComment>
    {
        /// <summary>
        /// The format to serialize the value of Property <see cref="CreatedAt">CreatedAt</see>. If null, the value of your <see cref="Option{T}.Value">CreatedAt.Value</see> <see cref="DateTime"/> object's <c>.ToString()</c> will be used.
        /// </summary>
        public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// The format to serialize the value of Property <see cref="UpdatedAt">UpdatedAt</see>. If null, the value of your <see cref="Option{T}.Value">UpdatedAt.Value</see> <see cref="DateTime"/> object's <c>.ToString()</c> will be used.
        /// </summary>
        public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Deserializes json to <see cref="TimelineComment"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="JsonException"></exception>
        /// <returns></returns>
        public override TimelineComment Read(
            ref Utf8JsonReader utf8JsonReader,
            Type typeToConvert,
            JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token. This object's own members are one level deeper, and its
            // closing token comes back to this same depth, which is how the loop tells this
            // object's members and end apart from those of nested values.
            int currentDepth = utf8JsonReader.CurrentDepth;
            // The serializer hands a converter the reader already on the value's first token, so
            // anything other than an object or array start, such as a bare string or number, is
            // rejected with JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // Remembered so the loop stops only at a closing token of the matching kind and depth.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Every member starts at default, which the IsSet checks below treat as absent; only a
            // matching case sets it, so a member missing from the JSON reaches the constructor
            // unset rather than as null.
            Option<User?> assignee = default;
            Option<Team?> assigneeTeam = default;
            Option<string?> body = default;
            Option<DateTime?> createdAt = default;
            Option<Issue?> dependentIssue = default;
            Option<string?> htmlUrl = default;
            Option<long?> id = default;
            Option<string?> issueUrl = default;
            Option<Label?> label = default;
            Option<Milestone?> milestone = default;
            Option<string?> newRef = default;
            Option<string?> newTitle = default;
            Option<Milestone?> oldMilestone = default;
            Option<long?> oldProjectId = default;
            Option<string?> oldRef = default;
            Option<string?> oldTitle = default;
            Option<long?> projectId = default;
            Option<string?> pullRequestUrl = default;
            Option<string?> refAction = default;
            Option<Comment?> refComment = default;
            Option<string?> refCommitSha = default;
            Option<Issue?> refIssue = default;
            Option<bool?> removedAssignee = default;
            Option<User?> resolveDoer = default;
            Option<long?> reviewId = default;
            Option<TrackedTime?> trackedTime = default;
            Option<string?> type = default;
            Option<DateTime?> updatedAt = default;
            Option<User?> user = default;

            // Scans token by token until the end token that matches the opening one; tokens inside
            // nested values are visited too, but nothing acts on them unless a case has already
            // consumed them.
            while (utf8JsonReader.Read())
            {
                // The closing brace at the starting depth ends this object; closing braces of
                // nested objects sit deeper and do not match.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // When the value began as an array, its matching closing bracket ends the loop;
                // property names inside objects in that array are at least two levels deeper and
                // never pass the name check below.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only names directly inside this object qualify: for an object opened at depth 0,
                // its own names are at depth 1, while names inside a nested "user" object are at
                // depth 2 and fall through.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the name to its value, so each case reads or deserializes from
                    // the value's first token; JsonSerializer.Deserialize leaves the reader on the
                    // value's last token, which the next iteration steps past.
                    utf8JsonReader.Read();

                    // Names match exactly and case-sensitively, and a name seen twice overwrites
                    // the earlier value. Unknown names leave the reader on their value; if that is
                    // an object or array, the loop walks its tokens without acting, because they
                    // are deeper.
                    switch (propertyName)
                    {
                        case "assignee":
                            // Nested models go to the serializer with the same options, so any
                            // converter those options register for User applies; a JSON null
                            // yields null, which is rejected after the loop.
                            assignee = new Option<User?>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "assignee_team":
                            assigneeTeam = new Option<Team?>(JsonSerializer.Deserialize<Team>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "body":
                            // GetString returns null for a JSON null token, so a null body is
                            // stored as a set-but-null Option and refused after the loop; a
                            // non-string token such as a number makes GetString throw
                            // InvalidOperationException.
                            body = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "created_at":
                            // Parsed by the serializer's DateTime handling with these options;
                            // CreatedAtFormat plays no part here and only affects writing.
                            createdAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "dependent_issue":
                            dependentIssue = new Option<Issue?>(JsonSerializer.Deserialize<Issue>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "html_url":
                            htmlUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "id":
                            // A JSON null is kept as a set Option holding null, which the checks
                            // after the loop turn into ArgumentNullException; otherwise GetInt64
                            // throws for a non-number token or a number outside the range of long.
                            id = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetInt64());
                            break;
                        case "issue_url":
                            issueUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "label":
                            label = new Option<Label?>(JsonSerializer.Deserialize<Label>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "milestone":
                            milestone = new Option<Milestone?>(JsonSerializer.Deserialize<Milestone>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "new_ref":
                            newRef = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "new_title":
                            newTitle = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "old_milestone":
                            oldMilestone = new Option<Milestone?>(JsonSerializer.Deserialize<Milestone>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "old_project_id":
                            // old_project_id, project_id and review_id follow the same null and
                            // range handling as id.
                            oldProjectId = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetInt64());
                            break;
                        case "old_ref":
                            oldRef = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "old_title":
                            oldTitle = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "project_id":
                            projectId = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetInt64());
                            break;
                        case "pull_request_url":
                            pullRequestUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "ref_action":
                            refAction = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "ref_comment":
                            refComment = new Option<Comment?>(JsonSerializer.Deserialize<Comment>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "ref_commit_sha":
                            refCommitSha = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "ref_issue":
                            refIssue = new Option<Issue?>(JsonSerializer.Deserialize<Issue>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "removed_assignee":
                            // GetBoolean accepts only the true and false literals; a quoted "true"
                            // makes it throw.
                            removedAssignee = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetBoolean());
                            break;
                        case "resolve_doer":
                            resolveDoer = new Option<User?>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "review_id":
                            reviewId = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetInt64());
                            break;
                        case "tracked_time":
                            trackedTime = new Option<TrackedTime?>(JsonSerializer.Deserialize<TrackedTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "type":
                            type = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "updated_at":
                            // updated_at takes the same path as created_at; UpdatedAtFormat, like
                            // CreatedAtFormat, only matters when writing.
                            updatedAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "user":
                            user = new Option<User?>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // Unrecognized members are skipped without error, so extra fields in the
                        // JSON do not stop reading.
                        default:
                            break;
                    }
                }
            }

            // These checks run only after the whole object has been consumed. A member that
            // appeared as JSON null is refused, while one that never appeared is allowed and stays
            // unset. They run in declaration order, not JSON order, so the first null in this list
            // is the one reported. The exception is ArgumentNullException, not JsonException.
            if (assignee.IsSet && assignee.Value == null)
                throw new ArgumentNullException(nameof(assignee), "Property is not nullable for class TimelineComment.");

            if (assigneeTeam.IsSet && assigneeTeam.Value == null)
                throw new ArgumentNullException(nameof(assigneeTeam), "Property is not nullable for class TimelineComment.");

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body), "Property is not nullable for class TimelineComment.");

            if (createdAt.IsSet && createdAt.Value == null)
                throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class TimelineComment.");

            if (dependentIssue.IsSet && dependentIssue.Value == null)
                throw new ArgumentNullException(nameof(dependentIssue), "Property is not nullable for class TimelineComment.");

            if (htmlUrl.IsSet && htmlUrl.Value == null)
                throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class TimelineComment.");

            if (id.IsSet && id.Value == null)
                throw new ArgumentNullException(nameof(id), "Property is not nullable for class TimelineComment.");

            if (issueUrl.IsSet && issueUrl.Value == null)
                throw new ArgumentNullException(nameof(issueUrl), "Property is not nullable for class TimelineComment.");

            if (label.IsSet && label.Value == null)
                throw new ArgumentNullException(nameof(label), "Property is not nullable for class TimelineComment.");

            if (milestone.IsSet && milestone.Value == null)
                throw new ArgumentNullException(nameof(milestone), "Property is not nullable for class TimelineComment.");

            if (newRef.IsSet && newRef.Value == null)
                throw new ArgumentNullException(nameof(newRef), "Property is not nullable for class TimelineComment.");

            if (newTitle.IsSet && newTitle.Value == null)
                throw new ArgumentNullException(nameof(newTitle), "Property is not nullable for class TimelineComment.");

            if (oldMilestone.IsSet && oldMilestone.Value == null)
                throw new ArgumentNullException(nameof(oldMilestone), "Property is not nullable for class TimelineComment.");

            if (oldProjectId.IsSet && oldProjectId.Value == null)
                throw new ArgumentNullException(nameof(oldProjectId), "Property is not nullable for class TimelineComment.");

            if (oldRef.IsSet && oldRef.Value == null)
                throw new ArgumentNullException(nameof(oldRef), "Property is not nullable for class TimelineComment.");

            if (oldTitle.IsSet && oldTitle.Value == null)
                throw new ArgumentNullException(nameof(oldTitle), "Property is not nullable for class TimelineComment.");

            if (projectId.IsSet && projectId.Value == null)
                throw new ArgumentNullException(nameof(projectId), "Property is not nullable for class TimelineComment.");

            if (pullRequestUrl.IsSet && pullRequestUrl.Value == null)
                throw new ArgumentNullException(nameof(pullRequestUrl), "Property is not nullable for class TimelineComment.");

            if (refAction.IsSet && refAction.Value == null)
                throw new ArgumentNullException(nameof(refAction), "Property is not nullable for class TimelineComment.");

            if (refComment.IsSet && refComment.Value == null)
                throw new ArgumentNullException(nameof(refComment), "Property is not nullable for class TimelineComment.");

            if (refCommitSha.IsSet && refCommitSha.Value == null)
                throw new ArgumentNullException(nameof(refCommitSha), "Property is not nullable for class TimelineComment.");

            if (refIssue.IsSet && refIssue.Value == null)
                throw new ArgumentNullException(nameof(refIssue), "Property is not nullable for class TimelineComment.");

            if (removedAssignee.IsSet && removedAssignee.Value == null)
                throw new ArgumentNullException(nameof(removedAssignee), "Property is not nullable for class TimelineComment.");

            if (resolveDoer.IsSet && resolveDoer.Value == null)
                throw new ArgumentNullException(nameof(resolveDoer), "Property is not nullable for class TimelineComment.");

            if (reviewId.IsSet && reviewId.Value == null)
                throw new ArgumentNullException(nameof(reviewId), "Property is not nullable for class TimelineComment.");

            if (trackedTime.IsSet && trackedTime.Value == null)
                throw new ArgumentNullException(nameof(trackedTime), "Property is not nullable for class TimelineComment.");

            if (type.IsSet && type.Value == null)
                throw new ArgumentNullException(nameof(type), "Property is not nullable for class TimelineComment.");

            if (updatedAt.IsSet && updatedAt.Value == null)
                throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class TimelineComment.");

            if (user.IsSet && user.Value == null)
                throw new ArgumentNullException(nameof(user), "Property is not nullable for class TimelineComment.");

            // Arguments are passed by position, so their order must match the TimelineComment
            // constructor's parameters; each Option carries its set or unset state into the model.
            return new TimelineComment(assignee, assigneeTeam, body, createdAt, dependentIssue, htmlUrl, id, issueUrl, label, milestone, newRef, newTitle, oldMilestone, oldProjectId, oldRef, oldTitle, projectId, pullRequestUrl, refAction, refComment, refCommitSha, refIssue, removedAssignee, resolveDoer, reviewId, trackedTime, type, updatedAt, user);
        }

        /// <summary>
        /// Serializes a <see cref="TimelineComment"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="timelineComment"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(
            Utf8JsonWriter writer,
            TimelineComment timelineComment,
            JsonSerializerOptions jsonSerializerOptions)
        {
            // Write owns the braces and WriteProperties writes only members, so they must run in
            // this order; because WriteProperties is public and writes no braces, it can also add
            // these members inside an object that was opened elsewhere.
            writer.WriteStartObject();

            WriteProperties(writer, timelineComment, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="TimelineComment"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="timelineComment"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(
            Utf8JsonWriter writer,
            TimelineComment timelineComment,
            JsonSerializerOptions jsonSerializerOptions)
        {
            // Every reference-typed member is checked before any member is written, so a member
            // whose Option is set but holds null throws before this method writes anything,
            // although Write has already written the opening brace. The value-typed members
            // (timestamps, ids, removed_assignee) are not in this list.
            if (timelineComment.AssigneeOption.IsSet && timelineComment.Assignee == null)
                throw new ArgumentNullException(nameof(timelineComment.Assignee), "Property is required for class TimelineComment.");

            if (timelineComment.AssigneeTeamOption.IsSet && timelineComment.AssigneeTeam == null)
                throw new ArgumentNullException(nameof(timelineComment.AssigneeTeam), "Property is required for class TimelineComment.");

            if (timelineComment.BodyOption.IsSet && timelineComment.Body == null)
                throw new ArgumentNullException(nameof(timelineComment.Body), "Property is required for class TimelineComment.");

            if (timelineComment.DependentIssueOption.IsSet && timelineComment.DependentIssue == null)
                throw new ArgumentNullException(nameof(timelineComment.DependentIssue), "Property is required for class TimelineComment.");

            if (timelineComment.HtmlUrlOption.IsSet && timelineComment.HtmlUrl == null)
                throw new ArgumentNullException(nameof(timelineComment.HtmlUrl), "Property is required for class TimelineComment.");

            if (timelineComment.IssueUrlOption.IsSet && timelineComment.IssueUrl == null)
                throw new ArgumentNullException(nameof(timelineComment.IssueUrl), "Property is required for class TimelineComment.");

            if (timelineComment.LabelOption.IsSet && timelineComment.Label == null)
                throw new ArgumentNullException(nameof(timelineComment.Label), "Property is required for class TimelineComment.");

            if (timelineComment.MilestoneOption.IsSet && timelineComment.Milestone == null)
                throw new ArgumentNullException(nameof(timelineComment.Milestone), "Property is required for class TimelineComment.");

            if (timelineComment.NewRefOption.IsSet && timelineComment.NewRef == null)
                throw new ArgumentNullException(nameof(timelineComment.NewRef), "Property is required for class TimelineComment.");

            if (timelineComment.NewTitleOption.IsSet && timelineComment.NewTitle == null)
                throw new ArgumentNullException(nameof(timelineComment.NewTitle), "Property is required for class TimelineComment.");

            if (timelineComment.OldMilestoneOption.IsSet && timelineComment.OldMilestone == null)
                throw new ArgumentNullException(nameof(timelineComment.OldMilestone), "Property is required for class TimelineComment.");

            if (timelineComment.OldRefOption.IsSet && timelineComment.OldRef == null)
                throw new ArgumentNullException(nameof(timelineComment.OldRef), "Property is required for class TimelineComment.");

            if (timelineComment.OldTitleOption.IsSet && timelineComment.OldTitle == null)
                throw new ArgumentNullException(nameof(timelineComment.OldTitle), "Property is required for class TimelineComment.");

            if (timelineComment.PullRequestUrlOption.IsSet && timelineComment.PullRequestUrl == null)
                throw new ArgumentNullException(nameof(timelineComment.PullRequestUrl), "Property is required for class TimelineComment.");

            if (timelineComment.RefActionOption.IsSet && timelineComment.RefAction == null)
                throw new ArgumentNullException(nameof(timelineComment.RefAction), "Property is required for class TimelineComment.");

            if (timelineComment.RefCommentOption.IsSet && timelineComment.RefComment == null)
                throw new ArgumentNullException(nameof(timelineComment.RefComment), "Property is required for class TimelineComment.");

            if (timelineComment.RefCommitShaOption.IsSet && timelineComment.RefCommitSha == null)
                throw new ArgumentNullException(nameof(timelineComment.RefCommitSha), "Property is required for class TimelineComment.");

            if (timelineComment.RefIssueOption.IsSet && timelineComment.RefIssue == null)
                throw new ArgumentNullException(nameof(timelineComment.RefIssue), "Property is required for class TimelineComment.");

            if (timelineComment.ResolveDoerOption.IsSet && timelineComment.ResolveDoer == null)
                throw new ArgumentNullException(nameof(timelineComment.ResolveDoer), "Property is required for class TimelineComment.");

            if (timelineComment.TrackedTimeOption.IsSet && timelineComment.TrackedTime == null)
                throw new ArgumentNullException(nameof(timelineComment.TrackedTime), "Property is required for class TimelineComment.");

            if (timelineComment.TypeOption.IsSet && timelineComment.Type == null)
                throw new ArgumentNullException(nameof(timelineComment.Type), "Property is required for class TimelineComment.");

            if (timelineComment.UserOption.IsSet && timelineComment.User == null)
                throw new ArgumentNullException(nameof(timelineComment.User), "Property is required for class TimelineComment.");

            // Members are written only when their Option is set, in alphabetical JSON-name order;
            // an unset member is left out entirely rather than written as null.
            if (timelineComment.AssigneeOption.IsSet)
            {
                writer.WritePropertyName("assignee");
                // Nested models go back through the serializer with the same options, so their own
                // converters decide their shape.
                JsonSerializer.Serialize(writer, timelineComment.Assignee, jsonSerializerOptions);
            }
            if (timelineComment.AssigneeTeamOption.IsSet)
            {
                writer.WritePropertyName("assignee_team");
                JsonSerializer.Serialize(writer, timelineComment.AssigneeTeam, jsonSerializerOptions);
            }
            if (timelineComment.BodyOption.IsSet)
                writer.WriteString("body", timelineComment.Body);

            if (timelineComment.CreatedAtOption.IsSet)
                writer.WriteString("created_at", timelineComment.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (timelineComment.DependentIssueOption.IsSet)
            {
                writer.WritePropertyName("dependent_issue");
                JsonSerializer.Serialize(writer, timelineComment.DependentIssue, jsonSerializerOptions);
            }
            if (timelineComment.HtmlUrlOption.IsSet)
                writer.WriteString("html_url", timelineComment.HtmlUrl);

            if (timelineComment.IdOption.IsSet)
                writer.WriteNumber("id", timelineComment.IdOption.Value!.Value);

            if (timelineComment.IssueUrlOption.IsSet)
                writer.WriteString("issue_url", timelineComment.IssueUrl);

            if (timelineComment.LabelOption.IsSet)
            {
                writer.WritePropertyName("label");
                JsonSerializer.Serialize(writer, timelineComment.Label, jsonSerializerOptions);
            }
            if (timelineComment.MilestoneOption.IsSet)
            {
                writer.WritePropertyName("milestone");
                JsonSerializer.Serialize(writer, timelineComment.Milestone, jsonSerializerOptions);
            }
            if (timelineComment.NewRefOption.IsSet)
                writer.WriteString("new_ref", timelineComment.NewRef);

            if (timelineComment.NewTitleOption.IsSet)
                writer.WriteString("new_title", timelineComment.NewTitle);

            if (timelineComment.OldMilestoneOption.IsSet)
            {
                writer.WritePropertyName("old_milestone");
                JsonSerializer.Serialize(writer, timelineComment.OldMilestone, jsonSerializerOptions);
            }
            if (timelineComment.OldProjectIdOption.IsSet)
                writer.WriteNumber("old_project_id", timelineComment.OldProjectIdOption.Value!.Value);

            if (timelineComment.OldRefOption.IsSet)
                writer.WriteString("old_ref", timelineComment.OldRef);

            if (timelineComment.OldTitleOption.IsSet)
                writer.WriteString("old_title", timelineComment.OldTitle);

            if (timelineComment.ProjectIdOption.IsSet)
                writer.WriteNumber("project_id", timelineComment.ProjectIdOption.Value!.Value);

            if (timelineComment.PullRequestUrlOption.IsSet)
                writer.WriteString("pull_request_url", timelineComment.PullRequestUrl);

            if (timelineComment.RefActionOption.IsSet)
                writer.WriteString("ref_action", timelineComment.RefAction);

            if (timelineComment.RefCommentOption.IsSet)
            {
                writer.WritePropertyName("ref_comment");
                JsonSerializer.Serialize(writer, timelineComment.RefComment, jsonSerializerOptions);
            }
            if (timelineComment.RefCommitShaOption.IsSet)
                writer.WriteString("ref_commit_sha", timelineComment.RefCommitSha);

            if (timelineComment.RefIssueOption.IsSet)
            {
                writer.WritePropertyName("ref_issue");
                JsonSerializer.Serialize(writer, timelineComment.RefIssue, jsonSerializerOptions);
            }
            if (timelineComment.RemovedAssigneeOption.IsSet)
                writer.WriteBoolean("removed_assignee", timelineComment.RemovedAssigneeOption.Value!.Value);

            if (timelineComment.ResolveDoerOption.IsSet)
            {
                writer.WritePropertyName("resolve_doer");
                JsonSerializer.Serialize(writer, timelineComment.ResolveDoer, jsonSerializerOptions);
            }
            if (timelineComment.ReviewIdOption.IsSet)
                writer.WriteNumber("review_id", timelineComment.ReviewIdOption.Value!.Value);

            if (timelineComment.TrackedTimeOption.IsSet)
            {
                writer.WritePropertyName("tracked_time");
                JsonSerializer.Serialize(writer, timelineComment.TrackedTime, jsonSerializerOptions);
            }
            if (timelineComment.TypeOption.IsSet)
                writer.WriteString("type", timelineComment.Type);

            if (timelineComment.UpdatedAtOption.IsSet)
                writer.WriteString("updated_at", timelineComment.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (timelineComment.UserOption.IsSet)
            {
                writer.WritePropertyName("user");
                JsonSerializer.Serialize(writer, timelineComment.User, jsonSerializerOptions);
            }
        }
    }
}
