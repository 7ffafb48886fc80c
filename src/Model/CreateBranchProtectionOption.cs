#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model {
    /// <summary>
    /// CreateBranchProtectionOption options for creating a branch protection
    /// </summary>
    public class CreateBranchProtectionOption : IValidatableObject
    {

        /// <summary>
        /// Used to track the state of ApprovalsWhitelistTeams
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> ApprovalsWhitelistTeamsOption { get; private set; }
        /// <summary>
        /// Whether to set approvals whitelist to teams
        /// </summary>
        /// <value>Whether to set approvals whitelist to teams</value>
        [JsonPropertyName("approvals_whitelist_teams")]
        public List<string>? ApprovalsWhitelistTeams { get { return  this.ApprovalsWhitelistTeamsOption; } set { this.ApprovalsWhitelistTeamsOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Used to track the state of ApprovalsWhitelistUsername
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> ApprovalsWhitelistUsernameOption { get; private set; }
        /// <summary>
        /// Whether to set approvals whitelist to users
        /// </summary>
        /// <value>Whether to set approvals whitelist to users</value>
        [JsonPropertyName("approvals_whitelist_username")]
        public List<string>? ApprovalsWhitelistUsername { get { return  this.ApprovalsWhitelistUsernameOption; } set { this.ApprovalsWhitelistUsernameOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Used to track the state of BlockAdminMergeOverride
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> BlockAdminMergeOverrideOption { get; private set; }
        /// <summary>
        /// Whether an admin merge override (which can merge missing required approvals) is allowed
        /// </summary>
        /// <value>Whether an admin merge override (which can merge missing required approvals) is allowed</value>
        [JsonPropertyName("block_admin_merge_override")]
        public bool? BlockAdminMergeOverride { get { return  this.BlockAdminMergeOverrideOption; } set { this.BlockAdminMergeOverrideOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of BlockOnOfficialReviewRequests
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> BlockOnOfficialReviewRequestsOption { get; private set; }
        /// <summary>
        /// Block merging if there are official review requests 
        /// </summary>
        /// <value>Block merging if there are official review requests </value>
        [JsonPropertyName("block_on_official_review_requests")]
        public bool? BlockOnOfficialReviewRequests { get { return  this.BlockOnOfficialReviewRequestsOption; } set { this.BlockOnOfficialReviewRequestsOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of BlockOnOutdatedBranch
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> BlockOnOutdatedBranchOption { get; private set; }
        /// <summary>
        /// Block merging if the branch is behind the base branch
        /// </summary>
        /// <value>Block merging if the branch is behind the base branch</value>
        [JsonPropertyName("block_on_outdated_branch")]
        public bool? BlockOnOutdatedBranch { get { return  this.BlockOnOutdatedBranchOption; } set { this.BlockOnOutdatedBranchOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of BlockOnRejectedReviews
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> BlockOnRejectedReviewsOption { get; private set; }
        /// <summary>
        /// Block merging if there are changes that were requested
        /// </summary>
        /// <value>Block merging if there are changes that were requested</value>
        [JsonPropertyName("block_on_rejected_reviews")]
        public bool? BlockOnRejectedReviews { get { return  this.BlockOnRejectedReviewsOption; } set { this.BlockOnRejectedReviewsOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of BranchName
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string?> BranchNameOption { get; private set; }
        /// <summary>
        /// Deprecated: true means this branch protection rule is for branches that match this branch name. Wildcard character is not supported
        /// </summary>
        /// <value>Deprecated: true means this branch protection rule is for branches that match this branch name. Wildcard character is not supported</value>
        [JsonPropertyName("branch_name")]
        public string? BranchName { get { return  this.BranchNameOption; } set { this.BranchNameOption = new Option<string?>(value); } }

        /// <summary>
        /// Used to track the state of DismissStaleApprovals
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> DismissStaleApprovalsOption { get; private set; }
        /// <summary>
        /// Gets or Sets DismissStaleApprovals
        /// </summary>
        [JsonPropertyName("dismiss_stale_approvals")]
        public bool? DismissStaleApprovals { get { return  this.DismissStaleApprovalsOption; } set { this.DismissStaleApprovalsOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of EnableApprovalsWhitelist
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> EnableApprovalsWhitelistOption { get; private set; }
        /// <summary>
        /// Gets or Sets EnableApprovalsWhitelist
        /// </summary>
        [JsonPropertyName("enable_approvals_whitelist")]
        public bool? EnableApprovalsWhitelist { get { return  this.EnableApprovalsWhitelistOption; } set { this.EnableApprovalsWhitelistOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of EnableForcePush
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> EnableForcePushOption { get; private set; }
        /// <summary>
        /// Gets or Sets EnableForcePush
        /// </summary>
        [JsonPropertyName("enable_force_push")]
        public bool? EnableForcePush { get { return  this.EnableForcePushOption; } set { this.EnableForcePushOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of EnableForcePushAllowlist
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> EnableForcePushAllowlistOption { get; private set; }
        /// <summary>
        /// Gets or Sets EnableForcePushAllowlist
        /// </summary>
        [JsonPropertyName("enable_force_push_allowlist")]
        public bool? EnableForcePushAllowlist { get { return  this.EnableForcePushAllowlistOption; } set { this.EnableForcePushAllowlistOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of EnableMergeWhitelist
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> EnableMergeWhitelistOption { get; private set; }
        /// <summary>
        /// Gets or Sets EnableMergeWhitelist
        /// </summary>
        [JsonPropertyName("enable_merge_whitelist")]
        public bool? EnableMergeWhitelist { get { return  this.EnableMergeWhitelistOption; } set { this.EnableMergeWhitelistOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of EnablePush
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> EnablePushOption { get; private set; }
        /// <summary>
        /// Gets or Sets EnablePush
        /// </summary>
        [JsonPropertyName("enable_push")]
        public bool? EnablePush { get { return  this.EnablePushOption; } set { this.EnablePushOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of EnablePushWhitelist
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> EnablePushWhitelistOption { get; private set; }
        /// <summary>
        /// Gets or Sets EnablePushWhitelist
        /// </summary>
        [JsonPropertyName("enable_push_whitelist")]
        public bool? EnablePushWhitelist { get { return  this.EnablePushWhitelistOption; } set { this.EnablePushWhitelistOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of EnableStatusCheck
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> EnableStatusCheckOption { get; private set; }
        /// <summary>
        /// Gets or Sets EnableStatusCheck
        /// </summary>
        [JsonPropertyName("enable_status_check")]
        public bool? EnableStatusCheck { get { return  this.EnableStatusCheckOption; } set { this.EnableStatusCheckOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of ForcePushAllowlistDeployKeys
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> ForcePushAllowlistDeployKeysOption { get; private set; }
        /// <summary>
        /// Whether to allow deploy keys to push
        /// </summary>
        /// <value>Whether to allow deploy keys to push</value>
        [JsonPropertyName("force_push_allowlist_deploy_keys")]
        public bool? ForcePushAllowlistDeployKeys { get { return  this.ForcePushAllowlistDeployKeysOption; } set { this.ForcePushAllowlistDeployKeysOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of ForcePushAllowlistTeams
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> ForcePushAllowlistTeamsOption { get; private set; }
        /// <summary>
        /// Gets or Sets ForcePushAllowlistTeams
        /// </summary>
        [JsonPropertyName("force_push_allowlist_teams")]
        public List<string>? ForcePushAllowlistTeams { get { return  this.ForcePushAllowlistTeamsOption; } set { this.ForcePushAllowlistTeamsOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Used to track the state of ForcePushAllowlistUsernames
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> ForcePushAllowlistUsernamesOption { get; private set; }
        /// <summary>
        /// Gets or Sets ForcePushAllowlistUsernames
        /// </summary>
        [JsonPropertyName("force_push_allowlist_usernames")]
        public List<string>? ForcePushAllowlistUsernames { get { return  this.ForcePushAllowlistUsernamesOption; } set { this.ForcePushAllowlistUsernamesOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Used to track the state of IgnoreStaleApprovals
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> IgnoreStaleApprovalsOption { get; private set; }
        /// <summary>
        /// Gets or Sets IgnoreStaleApprovals
        /// </summary>
        [JsonPropertyName("ignore_stale_approvals")]
        public bool? IgnoreStaleApprovals { get { return  this.IgnoreStaleApprovalsOption; } set { this.IgnoreStaleApprovalsOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of MergeWhitelistTeams
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> MergeWhitelistTeamsOption { get; private set; }
        /// <summary>
        /// Whether to set merge whitelist to teams
        /// </summary>
        /// <value>Whether to set merge whitelist to teams</value>
        [JsonPropertyName("merge_whitelist_teams")]
        public List<string>? MergeWhitelistTeams { get { return  this.MergeWhitelistTeamsOption; } set { this.MergeWhitelistTeamsOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Used to track the state of MergeWhitelistUsernames
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> MergeWhitelistUsernamesOption { get; private set; }
        /// <summary>
        /// Whether to set merge whitelist to users
        /// </summary>
        /// <value>Whether to set merge whitelist to users</value>
        [JsonPropertyName("merge_whitelist_usernames")]
        public List<string>? MergeWhitelistUsernames { get { return  this.MergeWhitelistUsernamesOption; } set { this.MergeWhitelistUsernamesOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Used to track the state of Priority
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<long?> PriorityOption { get; private set; }
        /// <summary>
        /// Gets or Sets Priority
        /// </summary>
        [JsonPropertyName("priority")]
        public long? Priority { get { return  this.PriorityOption; } set { this.PriorityOption = new Option<long?>(value); } }

        /// <summary>
        /// Used to track the state of ProtectedFilePatterns
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string?> ProtectedFilePatternsOption { get; private set; }
        /// <summary>
        /// Gets or Sets ProtectedFilePatterns
        /// </summary>
        [JsonPropertyName("protected_file_patterns")]
        public string? ProtectedFilePatterns { get { return  this.ProtectedFilePatternsOption; } set { this.ProtectedFilePatternsOption = new Option<string?>(value); } }

        /// <summary>
        /// Used to track the state of PushWhitelistDeployKeys
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> PushWhitelistDeployKeysOption { get; private set; }
        /// <summary>
        /// Whether to allow deploy keys to push
        /// </summary>
        /// <value>Whether to allow deploy keys to push</value>
        [JsonPropertyName("push_whitelist_deploy_keys")]
        public bool? PushWhitelistDeployKeys { get { return  this.PushWhitelistDeployKeysOption; } set { this.PushWhitelistDeployKeysOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of PushWhitelistTeams
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> PushWhitelistTeamsOption { get; private set; }
        /// <summary>
        /// Whether to set push whitelist to teams
        /// </summary>
        /// <value>Whether to set push whitelist to teams</value>
        [JsonPropertyName("push_whitelist_teams")]
        public List<string>? PushWhitelistTeams { get { return  this.PushWhitelistTeamsOption; } set { this.PushWhitelistTeamsOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Used to track the state of PushWhitelistUsernames
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> PushWhitelistUsernamesOption { get; private set; }
        /// <summary>
        /// Whether to set push whitelist to users
        /// </summary>
        /// <value>Whether to set push whitelist to users</value>
        [JsonPropertyName("push_whitelist_usernames")]
        public List<string>? PushWhitelistUsernames { get { return  this.PushWhitelistUsernamesOption; } set { this.PushWhitelistUsernamesOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Used to track the state of RequireSignedCommits
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> RequireSignedCommitsOption { get; private set; }
        /// <summary>
        /// Gets or Sets RequireSignedCommits
        /// </summary>
        [JsonPropertyName("require_signed_commits")]
        public bool? RequireSignedCommits { get { return  this.RequireSignedCommitsOption; } set { this.RequireSignedCommitsOption = new Option<bool?>(value); } }

        /// <summary>
        /// Used to track the state of RequiredApprovals
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<long?> RequiredApprovalsOption { get; private set; }
        /// <summary>
        /// Gets or Sets RequiredApprovals
        /// </summary>
        [JsonPropertyName("required_approvals")]
        public long? RequiredApprovals { get { return  this.RequiredApprovalsOption; } set { this.RequiredApprovalsOption = new Option<long?>(value); } }

        /// <summary>
        /// Used to track the state of RuleName
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string?> RuleNameOption { get; private set; }
        /// <summary>
        /// Gets or Sets RuleName
        /// </summary>
        [JsonPropertyName("rule_name")]
        public string? RuleName { get { return  this.RuleNameOption; } set { this.RuleNameOption = new Option<string?>(value); } }

        /// <summary>
        /// Used to track the state of StatusCheckContexts
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> StatusCheckContextsOption { get; private set; }
        /// <summary>
        /// Gets or Sets StatusCheckContexts
        /// </summary>
        [JsonPropertyName("status_check_contexts")]
        public List<string>? StatusCheckContexts { get { return  this.StatusCheckContextsOption; } set { this.StatusCheckContextsOption = new Option<List<string>?>(value); } }

        /// <summary>
        /// Used to track the state of UnprotectedFilePatterns
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string?> UnprotectedFilePatternsOption { get; private set; }
        /// <summary>
        /// Gets or Sets UnprotectedFilePatterns
        /// </summary>
        [JsonPropertyName("unprotected_file_patterns")]
        public string? UnprotectedFilePatterns { get { return  this.UnprotectedFilePatternsOption; } set { this.UnprotectedFilePatternsOption = new Option<string?>(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Each property goes on its own indented line in declaration order, between an opening
            // line naming the class and a closing brace. The line breaks are a literal "\n" rather
            // than Environment.NewLine, so the output is the same on every platform.
            StringBuilder sb = new StringBuilder();
            sb.Append("class CreateBranchProtectionOption {\n");
            // The list-valued properties go through StringBuilder.Append(object), which calls
            // List<T>.ToString. That prints the list's type name, not its entries, so this output
            // cannot be used to see which teams or users were given. An unset list and one
            // explicitly set to null both print as nothing after the label.
            sb.Append("  ApprovalsWhitelistTeams: ").Append(ApprovalsWhitelistTeams).Append("\n");
            sb.Append("  ApprovalsWhitelistUsername: ").Append(ApprovalsWhitelistUsername).Append("\n");
            // Nullable booleans print as True or False, and as an empty value when null or unset.
            // ToString reads only the unwrapped values, so it never shows whether a field was left
            // out or was explicitly set to null.
            sb.Append("  BlockAdminMergeOverride: ").Append(BlockAdminMergeOverride).Append("\n");
            sb.Append("  BlockOnOfficialReviewRequests: ").Append(BlockOnOfficialReviewRequests).Append("\n");
            sb.Append("  BlockOnOutdatedBranch: ").Append(BlockOnOutdatedBranch).Append("\n");
            sb.Append("  BlockOnRejectedReviews: ").Append(BlockOnRejectedReviews).Append("\n");
            // Strings print raw, with no quoting. Because of that, an empty BranchName and a null
            // or unset one look the same here.
            sb.Append("  BranchName: ").Append(BranchName).Append("\n");
            sb.Append("  DismissStaleApprovals: ").Append(DismissStaleApprovals).Append("\n");
            sb.Append("  EnableApprovalsWhitelist: ").Append(EnableApprovalsWhitelist).Append("\n");
            sb.Append("  EnableForcePush: ").Append(EnableForcePush).Append("\n");
            sb.Append("  EnableForcePushAllowlist: ").Append(EnableForcePushAllowlist).Append("\n");
            sb.Append("  EnableMergeWhitelist: ").Append(EnableMergeWhitelist).Append("\n");
            sb.Append("  EnablePush: ").Append(EnablePush).Append("\n");
            sb.Append("  EnablePushWhitelist: ").Append(EnablePushWhitelist).Append("\n");
            sb.Append("  EnableStatusCheck: ").Append(EnableStatusCheck).Append("\n");
            sb.Append("  ForcePushAllowlistDeployKeys: ").Append(ForcePushAllowlistDeployKeys).Append("\n");
            sb.Append("  ForcePushAllowlistTeams: ").Append(ForcePushAllowlistTeams).Append("\n");
            sb.Append("  ForcePushAllowlistUsernames: ").Append(ForcePushAllowlistUsernames).Append("\n");
            sb.Append("  IgnoreStaleApprovals: ").Append(IgnoreStaleApprovals).Append("\n");
            sb.Append("  MergeWhitelistTeams: ").Append(MergeWhitelistTeams).Append("\n");
            sb.Append("  MergeWhitelistUsernames: ").Append(MergeWhitelistUsernames).Append("\n");
            // Priority is a nullable long, so null and unset print as nothing and zero prints as
            // 0. For example, Priority = 0 gives "  Priority: 0" and an unset Priority gives "
            // Priority: ".
            sb.Append("  Priority: ").Append(Priority).Append("\n");
            sb.Append("  ProtectedFilePatterns: ").Append(ProtectedFilePatterns).Append("\n");
            sb.Append("  PushWhitelistDeployKeys: ").Append(PushWhitelistDeployKeys).Append("\n");
            sb.Append("  PushWhitelistTeams: ").Append(PushWhitelistTeams).Append("\n");
            sb.Append("  PushWhitelistUsernames: ").Append(PushWhitelistUsernames).Append("\n");
            sb.Append("  RequireSignedCommits: ").Append(RequireSignedCommits).Append("\n");
            sb.Append("  RequiredApprovals: ").Append(RequiredApprovals).Append("\n");
            sb.Append("  RuleName: ").Append(RuleName).Append("\n");
            sb.Append("  StatusCheckContexts: ").Append(StatusCheckContexts).Append("\n");
            sb.Append("  UnprotectedFilePatterns: ").Append(UnprotectedFilePatterns).Append("\n");
            // The closing brace carries its own trailing newline, so a text that joins several of
            // these strings keeps each object starting on a fresh line.
            sb.Append("}\n");
            // The result is rebuilt on every call and holds no cached state, so it always reflects
            // the current property values.
            return sb.ToString();
        }
  
        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Validation here never adds a result, so any combination passes, including a negative
            // RequiredApprovals or Priority, a push allow-list given while EnablePushWhitelist is
            // false, or both DismissStaleApprovals and IgnoreStaleApprovals set to true. Data
            // annotations on this model have nothing to check either, so any range or consistency
            // rule would have to be enforced by the server or by the caller.
            yield break;
        }

        /// <summary>
        /// CreateBranchProtectionOption options for creating a branch protection
        /// </summary>
        /// <param name="approvalsWhitelistTeams">Whether to set approvals whitelist to teams</param>
        /// <param name="approvalsWhitelistUsername">Whether to set approvals whitelist to users</param>
        /// <param name="blockAdminMergeOverride">Whether an admin merge override (which can merge missing required approvals) is allowed</param>
        /// <param name="blockOnOfficialReviewRequests">Block merging if there are official review requests </param>
        /// <param name="blockOnOutdatedBranch">Block merging if the branch is behind the base branch</param>
        /// <param name="blockOnRejectedReviews">Block merging if there are changes that were requested</param>
        /// <param name="branchName">Deprecated: true means this branch protection rule is for branches that match this branch name. Wildcard character is not supported</param>
        /// <param name="dismissStaleApprovals">dismissStaleApprovals</param>
        /// <param name="enableApprovalsWhitelist">enableApprovalsWhitelist</param>
        /// <param name="enableForcePush">enableForcePush</param>
        /// <param name="enableForcePushAllowlist">enableForcePushAllowlist</param>
        /// <param name="enableMergeWhitelist">enableMergeWhitelist</param>
        /// <param name="enablePush">enablePush</param>
        /// <param name="enablePushWhitelist">enablePushWhitelist</param>
        /// <param name="enableStatusCheck">enableStatusCheck</param>
        /// <param name="forcePushAllowlistDeployKeys">Whether to allow deploy keys to push</param>
        /// <param name="forcePushAllowlistTeams">forcePushAllowlistTeams</param>
        /// <param name="forcePushAllowlistUsernames">forcePushAllowlistUsernames</param>
        /// <param name="ignoreStaleApprovals">ignoreStaleApprovals</param>
        /// <param name="mergeWhitelistTeams">Whether to set merge whitelist to teams</param>
        /// <param name="mergeWhitelistUsernames">Whether to set merge whitelist to users</param>
        /// <param name="priority">priority</param>
        /// <param name="protectedFilePatterns">protectedFilePatterns</param>
        /// <param name="pushWhitelistDeployKeys">Whether to allow deploy keys to push</param>
        /// <param name="pushWhitelistTeams">Whether to set push whitelist to teams</param>
        /// <param name="pushWhitelistUsernames">Whether to set push whitelist to users</param>
        /// <param name="requireSignedCommits">requireSignedCommits</param>
        /// <param name="requiredApprovals">requiredApprovals</param>
        /// <param name="ruleName">ruleName</param>
        /// <param name="statusCheckContexts">statusCheckContexts</param>
        /// <param name="unprotectedFilePatterns">unprotectedFilePatterns</param>
        [JsonConstructor]
        public CreateBranchProtectionOption(Option<List<string>?> approvalsWhitelistTeams = default, Option<List<string>?> approvalsWhitelistUsername = default, Option<bool?> blockAdminMergeOverride = default, Option<bool?> blockOnOfficialReviewRequests = default, Option<bool?> blockOnOutdatedBranch = default, Option<bool?> blockOnRejectedReviews = default, Option<string?> branchName = default, Option<bool?> dismissStaleApprovals = default, Option<bool?> enableApprovalsWhitelist = default, Option<bool?> enableForcePush = default, Option<bool?> enableForcePushAllowlist = default, Option<bool?> enableMergeWhitelist = default, Option<bool?> enablePush = default, Option<bool?> enablePushWhitelist = default, Option<bool?> enableStatusCheck = default, Option<bool?> forcePushAllowlistDeployKeys = default, Option<List<string>?> forcePushAllowlistTeams = default, Option<List<string>?> forcePushAllowlistUsernames = default, Option<bool?> ignoreStaleApprovals = default, Option<List<string>?> mergeWhitelistTeams = default, Option<List<string>?> mergeWhitelistUsernames = default, Option<long?> priority = default, Option<string?> protectedFilePatterns = default, Option<bool?> pushWhitelistDeployKeys = default, Option<List<string>?> pushWhitelistTeams = default, Option<List<string>?> pushWhitelistUsernames = default, Option<bool?> requireSignedCommits = default, Option<long?> requiredApprovals = default, Option<string?> ruleName = default, Option<List<string>?> statusCheckContexts = default, Option<string?> unprotectedFilePatterns = default)
        {
            // Each parameter is stored as the Option itself rather than going through the public
            // setter. That keeps a parameter left at its default Option unset, which is not the
            // same as one explicitly given as null. The setters always wrap their value, even
            // null, in a new Option, so assigning null through a property marks the field as set.
            // Routing these assignments through the setters would turn every omitted field into an
            // explicit null.
            ApprovalsWhitelistTeamsOption = approvalsWhitelistTeams;
            ApprovalsWhitelistUsernameOption = approvalsWhitelistUsername;
            BlockAdminMergeOverrideOption = blockAdminMergeOverride;
            BlockOnOfficialReviewRequestsOption = blockOnOfficialReviewRequests;
            BlockOnOutdatedBranchOption = blockOnOutdatedBranch;
            BlockOnRejectedReviewsOption = blockOnRejectedReviews;
            // BranchName is kept alongside RuleName and travels as its own JSON property,
            // branch_name. Setting one never fills in or clears the other, so a caller that fills
            // both sends both.
            BranchNameOption = branchName;
            DismissStaleApprovalsOption = dismissStaleApprovals;
            EnableApprovalsWhitelistOption = enableApprovalsWhitelist;
            EnableForcePushOption = enableForcePush;
            EnableForcePushAllowlistOption = enableForcePushAllowlist;
            EnableMergeWhitelistOption = enableMergeWhitelist;
            EnablePushOption = enablePush;
            EnablePushWhitelistOption = enablePushWhitelist;
            EnableStatusCheckOption = enableStatusCheck;
            ForcePushAllowlistDeployKeysOption = forcePushAllowlistDeployKeys;
            ForcePushAllowlistTeamsOption = forcePushAllowlistTeams;
            ForcePushAllowlistUsernamesOption = forcePushAllowlistUsernames;
            IgnoreStaleApprovalsOption = ignoreStaleApprovals;
            MergeWhitelistTeamsOption = mergeWhitelistTeams;
            MergeWhitelistUsernamesOption = mergeWhitelistUsernames;
            // Priority and RequiredApprovals are 64-bit. The constructor takes any value without
            // bounds checking, so zero, negative or very large numbers are stored and passed on as
            // given.
            PriorityOption = priority;
            // ProtectedFilePatterns and UnprotectedFilePatterns are single strings, not lists. Any
            // splitting of several patterns is left to the receiving side, and this class never
            // parses, trims or checks them.
            ProtectedFilePatternsOption = protectedFilePatterns;
            PushWhitelistDeployKeysOption = pushWhitelistDeployKeys;
            PushWhitelistTeamsOption = pushWhitelistTeams;
            PushWhitelistUsernamesOption = pushWhitelistUsernames;
            RequireSignedCommitsOption = requireSignedCommits;
            RequiredApprovalsOption = requiredApprovals;
            // RuleName and the other string fields are stored exactly as passed. An empty string
            // counts as a set value here and is different from an Option left at its default.
            RuleNameOption = ruleName;
            // StatusCheckContexts is a list that is kept as it is. Empty lists, duplicate entries
            // and null elements all pass through unchanged, and nothing ties this list to
            // EnableStatusCheck.
            StatusCheckContextsOption = statusCheckContexts;
            // This is the last assignment. Every Option property is written exactly once in this
            // constructor and afterwards changes only through its public property's setter,
            // because each Option property has a private set.
            UnprotectedFilePatternsOption = unprotectedFilePatterns;
        }
    }
}
