using System;
using System.Text;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="EditRepoOption" />
    /// </summary>
    public class EditRepoOptionJsonConverter : JsonConverter<EditRepoOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="EditRepoOption" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override EditRepoOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The starting depth is what lets the loop tell this object's own closing token apart
            // from the closing tokens of nested values. Those nested closing tokens sit at a
            // deeper depth and are passed over.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Anything other than an object or array start token is rejected before any field is
            // read. When the start is an array, the loop ends at the matching EndArray instead of
            // an EndObject.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Every field starts unset. A property that never appears in the input therefore stays
            // unset in the result and is left out again when the value is written back.
            Option<bool?> allowFastForwardOnlyMerge = default;
            Option<bool?> allowManualMerge = default;
            Option<bool?> allowMergeCommits = default;
            Option<bool?> allowRebase = default;
            Option<bool?> allowRebaseExplicit = default;
            Option<bool?> allowRebaseUpdate = default;
            Option<bool?> allowSquashMerge = default;
            Option<bool?> archived = default;
            Option<bool?> autodetectManualMerge = default;
            Option<bool?> defaultAllowMaintainerEdit = default;
            Option<string> defaultBranch = default;
            Option<bool?> defaultDeleteBranchAfterMerge = default;
            Option<string> defaultMergeStyle = default;
            Option<string> description = default;
            Option<bool?> enablePrune = default;
            Option<ExternalTracker?> externalTracker = default;
            Option<ExternalWiki?> externalWiki = default;
            Option<bool?> hasActions = default;
            Option<bool?> hasIssues = default;
            Option<bool?> hasPackages = default;
            Option<bool?> hasProjects = default;
            Option<bool?> hasPullRequests = default;
            Option<bool?> hasReleases = default;
            Option<bool?> hasWiki = default;
            Option<bool?> ignoreWhitespaceConflicts = default;
            Option<InternalTracker?> internalTracker = default;
            Option<string> mirrorInterval = default;
            Option<string> name = default;
            Option<bool?> varPrivate = default;
            Option<string> projectsMode = default;
            Option<bool?> template = default;
            Option<string> website = default;

            while (utf8JsonReader.Read())
            {
                // Breaks on the closing brace at the starting depth. Running past it would consume
                // tokens that belong to the enclosing JSON.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only property names one level below the starting token belong to this object.
                // Names inside nested objects such as external_tracker are at a deeper depth and
                // must not be matched here.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves the reader from the property name onto its value. Every case below
                    // expects the reader to be on the value token, not on the name.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "allow_fast_forward_only_merge":
                            // A JSON null is kept as a set option holding null, not left unset.
                            // This lets the check after the loop tell "sent as null", which is
                            // rejected, from "not sent", which is allowed. GetBoolean throws if
                            // the token is anything other than true or false.
                            allowFastForwardOnlyMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_manual_merge":
                            allowManualMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_merge_commits":
                            allowMergeCommits = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_rebase":
                            allowRebase = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_rebase_explicit":
                            allowRebaseExplicit = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_rebase_update":
                            allowRebaseUpdate = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_squash_merge":
                            allowSquashMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "archived":
                            archived = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "autodetect_manual_merge":
                            autodetectManualMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "default_allow_maintainer_edit":
                            defaultAllowMaintainerEdit = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "default_branch":
                            // GetString returns null for a JSON null token, so a null here becomes
                            // a set option with a null value and is rejected after the loop. A
                            // number or other non-string token makes GetString throw instead.
                            defaultBranch = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "default_delete_branch_after_merge":
                            defaultDeleteBranchAfterMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "default_merge_style":
                            defaultMergeStyle = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "description":
                            description = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "enable_prune":
                            enablePrune = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "external_tracker":
                            // The nested deserializer consumes the whole sub-object and leaves the
                            // reader on its closing token. The outer loop then carries on from
                            // there. A JSON null here yields a null value, which is rejected after
                            // the loop.
                            externalTracker = new Option<ExternalTracker?>(JsonSerializer.Deserialize<ExternalTracker>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "external_wiki":
                            externalWiki = new Option<ExternalWiki?>(JsonSerializer.Deserialize<ExternalWiki>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "has_actions":
                            hasActions = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_issues":
                            hasIssues = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_packages":
                            hasPackages = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_projects":
                            hasProjects = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_pull_requests":
                            hasPullRequests = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_releases":
                            hasReleases = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_wiki":
                            hasWiki = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "ignore_whitespace_conflicts":
                            ignoreWhitespaceConflicts = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "internal_tracker":
                            internalTracker = new Option<InternalTracker?>(JsonSerializer.Deserialize<InternalTracker>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "mirror_interval":
                            mirrorInterval = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "name":
                            name = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "private":
                            varPrivate = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "projects_mode":
                            projectsMode = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "template":
                            template = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "website":
                            website = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        // Unknown properties are ignored. If the value is an object or array, the
                        // reader is left on its start token and the outer loop walks through its
                        // contents. The depth check on property names keeps the nested names from
                        // being read as fields of this type.
                        default:
                            break;
                    }
                }
            }

            // The null checks run only after the loop has consumed the whole object. The rule is
            // the same for every field: absent is fine, present with null throws
            // ArgumentNullException naming the field.
            if (allowFastForwardOnlyMerge.IsSet && allowFastForwardOnlyMerge.Value == null)
                throw new ArgumentNullException(nameof(allowFastForwardOnlyMerge), "Property is not nullable for class EditRepoOption.");

            if (allowManualMerge.IsSet && allowManualMerge.Value == null)
                throw new ArgumentNullException(nameof(allowManualMerge), "Property is not nullable for class EditRepoOption.");

            if (allowMergeCommits.IsSet && allowMergeCommits.Value == null)
                throw new ArgumentNullException(nameof(allowMergeCommits), "Property is not nullable for class EditRepoOption.");

            if (allowRebase.IsSet && allowRebase.Value == null)
                throw new ArgumentNullException(nameof(allowRebase), "Property is not nullable for class EditRepoOption.");

            if (allowRebaseExplicit.IsSet && allowRebaseExplicit.Value == null)
                throw new ArgumentNullException(nameof(allowRebaseExplicit), "Property is not nullable for class EditRepoOption.");

            if (allowRebaseUpdate.IsSet && allowRebaseUpdate.Value == null)
                throw new ArgumentNullException(nameof(allowRebaseUpdate), "Property is not nullable for class EditRepoOption.");

            if (allowSquashMerge.IsSet && allowSquashMerge.Value == null)
                throw new ArgumentNullException(nameof(allowSquashMerge), "Property is not nullable for class EditRepoOption.");

            if (archived.IsSet && archived.Value == null)
                throw new ArgumentNullException(nameof(archived), "Property is not nullable for class EditRepoOption.");

            if (autodetectManualMerge.IsSet && autodetectManualMerge.Value == null)
                throw new ArgumentNullException(nameof(autodetectManualMerge), "Property is not nullable for class EditRepoOption.");

            if (defaultAllowMaintainerEdit.IsSet && defaultAllowMaintainerEdit.Value == null)
                throw new ArgumentNullException(nameof(defaultAllowMaintainerEdit), "Property is not nullable for class EditRepoOption.");

            if (defaultBranch.IsSet && defaultBranch.Value == null)
                throw new ArgumentNullException(nameof(defaultBranch), "Property is not nullable for class EditRepoOption.");

            if (defaultDeleteBranchAfterMerge.IsSet && defaultDeleteBranchAfterMerge.Value == null)
                throw new ArgumentNullException(nameof(defaultDeleteBranchAfterMerge), "Property is not nullable for class EditRepoOption.");

            if (defaultMergeStyle.IsSet && defaultMergeStyle.Value == null)
                throw new ArgumentNullException(nameof(defaultMergeStyle), "Property is not nullable for class EditRepoOption.");

            if (description.IsSet && description.Value == null)
                throw new ArgumentNullException(nameof(description), "Property is not nullable for class EditRepoOption.");

            if (enablePrune.IsSet && enablePrune.Value == null)
                throw new ArgumentNullException(nameof(enablePrune), "Property is not nullable for class EditRepoOption.");

            if (externalTracker.IsSet && externalTracker.Value == null)
                throw new ArgumentNullException(nameof(externalTracker), "Property is not nullable for class EditRepoOption.");

            if (externalWiki.IsSet && externalWiki.Value == null)
                throw new ArgumentNullException(nameof(externalWiki), "Property is not nullable for class EditRepoOption.");

            if (hasActions.IsSet && hasActions.Value == null)
                throw new ArgumentNullException(nameof(hasActions), "Property is not nullable for class EditRepoOption.");

            if (hasIssues.IsSet && hasIssues.Value == null)
                throw new ArgumentNullException(nameof(hasIssues), "Property is not nullable for class EditRepoOption.");

            if (hasPackages.IsSet && hasPackages.Value == null)
                throw new ArgumentNullException(nameof(hasPackages), "Property is not nullable for class EditRepoOption.");

            if (hasProjects.IsSet && hasProjects.Value == null)
                throw new ArgumentNullException(nameof(hasProjects), "Property is not nullable for class EditRepoOption.");

            if (hasPullRequests.IsSet && hasPullRequests.Value == null)
                throw new ArgumentNullException(nameof(hasPullRequests), "Property is not nullable for class EditRepoOption.");

            if (hasReleases.IsSet && hasReleases.Value == null)
                throw new ArgumentNullException(nameof(hasReleases), "Property is not nullable for class EditRepoOption.");

            if (hasWiki.IsSet && hasWiki.Value == null)
                throw new ArgumentNullException(nameof(hasWiki), "Property is not nullable for class EditRepoOption.");

            if (ignoreWhitespaceConflicts.IsSet && ignoreWhitespaceConflicts.Value == null)
                throw new ArgumentNullException(nameof(ignoreWhitespaceConflicts), "Property is not nullable for class EditRepoOption.");

            if (internalTracker.IsSet && internalTracker.Value == null)
                throw new ArgumentNullException(nameof(internalTracker), "Property is not nullable for class EditRepoOption.");

            if (mirrorInterval.IsSet && mirrorInterval.Value == null)
                throw new ArgumentNullException(nameof(mirrorInterval), "Property is not nullable for class EditRepoOption.");

            if (name.IsSet && name.Value == null)
                throw new ArgumentNullException(nameof(name), "Property is not nullable for class EditRepoOption.");

            if (varPrivate.IsSet && varPrivate.Value == null)
                throw new ArgumentNullException(nameof(varPrivate), "Property is not nullable for class EditRepoOption.");

            if (projectsMode.IsSet && projectsMode.Value == null)
                throw new ArgumentNullException(nameof(projectsMode), "Property is not nullable for class EditRepoOption.");

            if (template.IsSet && template.Value == null)
                throw new ArgumentNullException(nameof(template), "Property is not nullable for class EditRepoOption.");

            if (website.IsSet && website.Value == null)
                throw new ArgumentNullException(nameof(website), "Property is not nullable for class EditRepoOption.");

            // The arguments are passed by position and most of them share the type Option<bool?>.
            // Swapping two of them would still compile but would put values in the wrong
            // properties, so this order must follow the constructor's parameter order exactly.
            return new EditRepoOption(allowFastForwardOnlyMerge, allowManualMerge, allowMergeCommits, allowRebase, allowRebaseExplicit, allowRebaseUpdate, allowSquashMerge, archived, autodetectManualMerge, defaultAllowMaintainerEdit, defaultBranch, defaultDeleteBranchAfterMerge, defaultMergeStyle, description, enablePrune, externalTracker, externalWiki, hasActions, hasIssues, hasPackages, hasProjects, hasPullRequests, hasReleases, hasWiki, ignoreWhitespaceConflicts, internalTracker, mirrorInterval, name, varPrivate, projectsMode, template, website);
        }

        /// <summary>
        /// Serializes a <see cref="EditRepoOption" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editRepoOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, EditRepoOption editRepoOption, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // Writing the properties is kept separate from writing the braces so that a caller can
            // place these properties inside an object it has already opened.
            WriteProperties(writer, editRepoOption, jsonSerializerOptions);
            // Closes the object opened in Write. WriteProperties itself never opens or closes an
            // object.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes <see cref="EditRepoOption" /> properties
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editRepoOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, EditRepoOption editRepoOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // All reference-type fields are validated before anything is written. A set-but-null
            // value therefore throws before the writer holds a half-written property list. Boolean
            // fields are not checked here; for them, a set option holding null fails at
            // Value!.Value further down.
            if (editRepoOption.DefaultBranchOption.IsSet && editRepoOption.DefaultBranch == null)
                throw new ArgumentNullException(nameof(editRepoOption.DefaultBranch), "Property is required for class EditRepoOption.");

            if (editRepoOption.DefaultMergeStyleOption.IsSet && editRepoOption.DefaultMergeStyle == null)
                throw new ArgumentNullException(nameof(editRepoOption.DefaultMergeStyle), "Property is required for class EditRepoOption.");

            if (editRepoOption.DescriptionOption.IsSet && editRepoOption.Description == null)
                throw new ArgumentNullException(nameof(editRepoOption.Description), "Property is required for class EditRepoOption.");

            if (editRepoOption.ExternalTrackerOption.IsSet && editRepoOption.ExternalTracker == null)
                throw new ArgumentNullException(nameof(editRepoOption.ExternalTracker), "Property is required for class EditRepoOption.");

            if (editRepoOption.ExternalWikiOption.IsSet && editRepoOption.ExternalWiki == null)
                throw new ArgumentNullException(nameof(editRepoOption.ExternalWiki), "Property is required for class EditRepoOption.");

            if (editRepoOption.InternalTrackerOption.IsSet && editRepoOption.InternalTracker == null)
                throw new ArgumentNullException(nameof(editRepoOption.InternalTracker), "Property is required for class EditRepoOption.");

            if (editRepoOption.MirrorIntervalOption.IsSet && editRepoOption.MirrorInterval == null)
                throw new ArgumentNullException(nameof(editRepoOption.MirrorInterval), "Property is required for class EditRepoOption.");

            if (editRepoOption.NameOption.IsSet && editRepoOption.Name == null)
                throw new ArgumentNullException(nameof(editRepoOption.Name), "Property is required for class EditRepoOption.");

            if (editRepoOption.ProjectsModeOption.IsSet && editRepoOption.ProjectsMode == null)
                throw new ArgumentNullException(nameof(editRepoOption.ProjectsMode), "Property is required for class EditRepoOption.");

            if (editRepoOption.WebsiteOption.IsSet && editRepoOption.Website == null)
                throw new ArgumentNullException(nameof(editRepoOption.Website), "Property is required for class EditRepoOption.");

            // Only set options are written, so an unset field is left out of the JSON entirely
            // rather than sent as false. This keeps a partial edit from overwriting settings the
            // caller never touched.
            if (editRepoOption.AllowFastForwardOnlyMergeOption.IsSet)
                writer.WriteBoolean("allow_fast_forward_only_merge", editRepoOption.AllowFastForwardOnlyMergeOption.Value!.Value);

            if (editRepoOption.AllowManualMergeOption.IsSet)
                writer.WriteBoolean("allow_manual_merge", editRepoOption.AllowManualMergeOption.Value!.Value);

            if (editRepoOption.AllowMergeCommitsOption.IsSet)
                writer.WriteBoolean("allow_merge_commits", editRepoOption.AllowMergeCommitsOption.Value!.Value);

            if (editRepoOption.AllowRebaseOption.IsSet)
                writer.WriteBoolean("allow_rebase", editRepoOption.AllowRebaseOption.Value!.Value);

            if (editRepoOption.AllowRebaseExplicitOption.IsSet)
                writer.WriteBoolean("allow_rebase_explicit", editRepoOption.AllowRebaseExplicitOption.Value!.Value);

            if (editRepoOption.AllowRebaseUpdateOption.IsSet)
                writer.WriteBoolean("allow_rebase_update", editRepoOption.AllowRebaseUpdateOption.Value!.Value);

            if (editRepoOption.AllowSquashMergeOption.IsSet)
                writer.WriteBoolean("allow_squash_merge", editRepoOption.AllowSquashMergeOption.Value!.Value);

            if (editRepoOption.ArchivedOption.IsSet)
                writer.WriteBoolean("archived", editRepoOption.ArchivedOption.Value!.Value);

            if (editRepoOption.AutodetectManualMergeOption.IsSet)
                writer.WriteBoolean("autodetect_manual_merge", editRepoOption.AutodetectManualMergeOption.Value!.Value);

            if (editRepoOption.DefaultAllowMaintainerEditOption.IsSet)
                writer.WriteBoolean("default_allow_maintainer_edit", editRepoOption.DefaultAllowMaintainerEditOption.Value!.Value);

            // The null check above guarantees a non-null string whenever this option is set, so no
            // JSON null is ever written for default_branch.
            if (editRepoOption.DefaultBranchOption.IsSet)
                writer.WriteString("default_branch", editRepoOption.DefaultBranch);

            if (editRepoOption.DefaultDeleteBranchAfterMergeOption.IsSet)
                writer.WriteBoolean("default_delete_branch_after_merge", editRepoOption.DefaultDeleteBranchAfterMergeOption.Value!.Value);

            if (editRepoOption.DefaultMergeStyleOption.IsSet)
                writer.WriteString("default_merge_style", editRepoOption.DefaultMergeStyle);

            if (editRepoOption.DescriptionOption.IsSet)
                writer.WriteString("description", editRepoOption.Description);

            if (editRepoOption.EnablePruneOption.IsSet)
                writer.WriteBoolean("enable_prune", editRepoOption.EnablePruneOption.Value!.Value);

            if (editRepoOption.ExternalTrackerOption.IsSet)
            {
                // The property name has to be written first. JsonSerializer.Serialize then writes
                // only the value, using the same options so the nested type's converters apply.
                writer.WritePropertyName("external_tracker");
                JsonSerializer.Serialize(writer, editRepoOption.ExternalTracker, jsonSerializerOptions);
            }
            if (editRepoOption.ExternalWikiOption.IsSet)
            {
                writer.WritePropertyName("external_wiki");
                JsonSerializer.Serialize(writer, editRepoOption.ExternalWiki, jsonSerializerOptions);
            }
            if (editRepoOption.HasActionsOption.IsSet)
                writer.WriteBoolean("has_actions", editRepoOption.HasActionsOption.Value!.Value);

            if (editRepoOption.HasIssuesOption.IsSet)
                writer.WriteBoolean("has_issues", editRepoOption.HasIssuesOption.Value!.Value);

            if (editRepoOption.HasPackagesOption.IsSet)
                writer.WriteBoolean("has_packages", editRepoOption.HasPackagesOption.Value!.Value);

            if (editRepoOption.HasProjectsOption.IsSet)
                writer.WriteBoolean("has_projects", editRepoOption.HasProjectsOption.Value!.Value);

            if (editRepoOption.HasPullRequestsOption.IsSet)
                writer.WriteBoolean("has_pull_requests", editRepoOption.HasPullRequestsOption.Value!.Value);

            if (editRepoOption.HasReleasesOption.IsSet)
                writer.WriteBoolean("has_releases", editRepoOption.HasReleasesOption.Value!.Value);

            if (editRepoOption.HasWikiOption.IsSet)
                writer.WriteBoolean("has_wiki", editRepoOption.HasWikiOption.Value!.Value);

            if (editRepoOption.IgnoreWhitespaceConflictsOption.IsSet)
                writer.WriteBoolean("ignore_whitespace_conflicts", editRepoOption.IgnoreWhitespaceConflictsOption.Value!.Value);

            if (editRepoOption.InternalTrackerOption.IsSet)
            {
                writer.WritePropertyName("internal_tracker");
                JsonSerializer.Serialize(writer, editRepoOption.InternalTracker, jsonSerializerOptions);
            }
            if (editRepoOption.MirrorIntervalOption.IsSet)
                writer.WriteString("mirror_interval", editRepoOption.MirrorInterval);

            if (editRepoOption.NameOption.IsSet)
                writer.WriteString("name", editRepoOption.Name);

            if (editRepoOption.PrivateOption.IsSet)
                writer.WriteBoolean("private", editRepoOption.PrivateOption.Value!.Value);

            if (editRepoOption.ProjectsModeOption.IsSet)
                writer.WriteString("projects_mode", editRepoOption.ProjectsMode);

            if (editRepoOption.TemplateOption.IsSet)
                writer.WriteBoolean("template", editRepoOption.TemplateOption.Value!.Value);

            if (editRepoOption.WebsiteOption.IsSet)
                writer.WriteString("website", editRepoOption.Website);
        }
    }
}
