using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// BranchProtection represents a branch protection for a repository
    /// </summary>
    public class BranchProtection : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BranchProtection" /> class.
        /// </summary>
        /// <param name="approvalsWhitelistTeams">approvals_whitelist_teams.</param>
        /// <param name="approvalsWhitelistUsername">approvals_whitelist_username.</param>
        /// <param name="blockAdminMergeOverride">blockAdminMergeOverride.</param>
        /// <param name="blockOnOfficialReviewRequests">blockOnOfficialReviewRequests.</param>
        /// <param name="blockOnOutdatedBranch">blockOnOutdatedBranch.</param>
        /// <param name="blockOnRejectedReviews">blockOnRejectedReviews.</param>
        /// <param name="branchName">The name of the branch.</param>
        /// <param name="createdAt">createdAt.</param>
        /// <param name="dismissStaleApprovals">dismissStaleApprovals.</param>
        /// <param name="enableApprovalsWhitelist">enableApprovalsWhitelist.</param>
        /// <param name="enableForcePush">enableForcePush.</param>
        /// <param name="enableForcePushAllowlist">enableForcePushAllowlist.</param>
        /// <param name="enableMergeWhitelist">enableMergeWhitelist.</param>
        /// <param name="enablePush">enablePush.</param>
        /// <param name="enablePushWhitelist">enablePushWhitelist.</param>
        /// <param name="enableStatusCheck">enableStatusCheck.</param>
        /// <param name="forcePushAllowlistDeployKeys">forcePushAllowlistDeployKeys.</param>
        /// <param name="forcePushAllowlistTeams">forcePushAllowlistTeams.</param>
        /// <param name="forcePushAllowlistUsernames">forcePushAllowlistUsernames.</param>
        /// <param name="ignoreStaleApprovals">ignoreStaleApprovals.</param>
        /// <param name="mergeWhitelistTeams">mergeWhitelistTeams.</param>
        /// <param name="mergeWhitelistUsernames">mergeWhitelistUsernames.</param>
        /// <param name="priority">priority.</param>
        /// <param name="protectedFilePatterns">protectedFilePatterns.</param>
        /// <param name="pushWhitelistDeployKeys">pushWhitelistDeployKeys.</param>
        /// <param name="pushWhitelistTeams">pushWhitelistTeams.</param>
        /// <param name="pushWhitelistUsernames">pushWhitelistUsernames.</param>
        /// <param name="requireSignedCommits">requireSignedCommits.</param>
        /// <param name="requiredApprovals">requiredApprovals.</param>
        /// <param name="ruleName">The name of the branch protection rule.</param>
        /// <param name="statusCheckContexts">statusCheckContexts.</param>
        /// <param name="unprotectedFilePatterns">unprotectedFilePatterns.</param>
        /// <param name="updatedAt">updatedAt.</param>
        [JsonConstructor]
        public BranchProtection(Option<List<string>?> approvalsWhitelistTeams = default, Option<List<string>?> approvalsWhitelistUsername = default, Option<bool?> blockAdminMergeOverride = default, Option<bool?> blockOnOfficialReviewRequests = default, Option<bool?> blockOnOutdatedBranch = default, Option<bool?> blockOnRejectedReviews = default, Option<string?> branchName = default, Option<DateTime?> createdAt = default, Option<bool?> dismissStaleApprovals = default, Option<bool?> enableApprovalsWhitelist = default, Option<bool?> enableForcePush = default, Option<bool?> enableForcePushAllowlist = default, Option<bool?> enableMergeWhitelist = default, Option<bool?> enablePush = default, Option<bool?> enablePushWhitelist = default, Option<bool?> enableStatusCheck = default, Option<bool?> forcePushAllowlistDeployKeys = default, Option<List<string>?> forcePushAllowlistTeams = default, Option<List<string>?> forcePushAllowlistUsernames = default, Option<bool?> ignoreStaleApprovals = default, Option<List<string>?> mergeWhitelistTeams = default, Option<List<string>?> mergeWhitelistUsernames = default, Option<long?> priority = default, Option<string?> protectedFilePatterns = default, Option<bool?> pushWhitelistDeployKeys = default, Option<List<string>?> pushWhitelistTeams = default, Option<List<string>?> pushWhitelistUsernames = default, Option<bool?> requireSignedCommits = default, Option<long?> requiredApprovals = default, Option<string?> ruleName = default, Option<List<string>?> statusCheckContexts = default, Option<string?> unprotectedFilePatterns = default, Option<DateTime?> updatedAt = default)
        {
            // Each argument is stored as its Option unchanged, not through the matching property
            // setter. The setter always wraps its value in a new Option, which marks the field as
            // set. Assigning the Option directly keeps a parameter left at its default apart from
            // one passed in as null. Routing these lines through the properties would lose that
            // difference for every field.
            ApprovalsWhitelistTeamsOption = approvalsWhitelistTeams;
            // Every assignment touches only its own backing Option and none reads another, so the
            // order of these lines carries no meaning. Fields can be added or moved without
            // affecting the others.
            ApprovalsWhitelistUsernameOption = approvalsWhitelistUsername;
            BlockAdminMergeOverrideOption = blockAdminMergeOverride;
            BlockOnOfficialReviewRequestsOption = blockOnOfficialReviewRequests;
            BlockOnOutdatedBranchOption = blockOnOutdatedBranch;
            BlockOnRejectedReviewsOption = blockOnRejectedReviews;
            // BranchName and RuleName are both optional strings here, and nothing in this class
            // requires either to be present or non-empty.
            BranchNameOption = branchName;
            // CreatedAt and UpdatedAt are kept as DateTime? exactly as supplied, with no
            // conversion of Kind or time zone in this class.
            CreatedAtOption = createdAt;
            DismissStaleApprovalsOption = dismissStaleApprovals;
            EnableApprovalsWhitelistOption = enableApprovalsWhitelist;
            EnableForcePushOption = enableForcePush;
            EnableForcePushAllowlistOption = enableForcePushAllowlist;
            EnableMergeWhitelistOption = enableMergeWhitelist;
            EnablePushOption = enablePush;
            EnablePushWhitelistOption = enablePushWhitelist;
            EnableStatusCheckOption = enableStatusCheck;
            ForcePushAllowlistDeployKeysOption = forcePushAllowlistDeployKeys;
            // The list arguments are stored as the same references the caller passed. Later
            // changes the caller makes to those lists show through the properties of this object.
            ForcePushAllowlistTeamsOption = forcePushAllowlistTeams;
            ForcePushAllowlistUsernamesOption = forcePushAllowlistUsernames;
            IgnoreStaleApprovalsOption = ignoreStaleApprovals;
            MergeWhitelistTeamsOption = mergeWhitelistTeams;
            MergeWhitelistUsernamesOption = mergeWhitelistUsernames;
            // Priority and RequiredApprovals are long? and are accepted without any range check.
            // Zero, negative and very large values are all kept as given.
            PriorityOption = priority;
            // ProtectedFilePatterns and UnprotectedFilePatterns are single strings rather than
            // lists. Any splitting into separate patterns is not done here.
            ProtectedFilePatternsOption = protectedFilePatterns;
            PushWhitelistDeployKeysOption = pushWhitelistDeployKeys;
            PushWhitelistTeamsOption = pushWhitelistTeams;
            PushWhitelistUsernamesOption = pushWhitelistUsernames;
            // RequireSignedCommits is a nullable bool like the other flags, so a null here is kept
            // apart from false.
            RequireSignedCommitsOption = requireSignedCommits;
            RequiredApprovalsOption = requiredApprovals;
            RuleNameOption = ruleName;
            StatusCheckContextsOption = statusCheckContexts;
            UnprotectedFilePatternsOption = unprotectedFilePatterns;
            // After this line every Option property holds exactly what the caller supplied or its
            // default. No field is derived from another.
            UpdatedAtOption = updatedAt;
        }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (ApprovalsWhitelistTeams)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<string>?> ApprovalsWhitelistTeamsOption { get; private set; }

        /// <summary>
        /// Gets or Sets ApprovalsWhitelistTeams
        /// </summary>
        [JsonPropertyName("approvals_whitelist_teams")]
        public List<string>? ApprovalsWhitelistTeams { get { return this.ApprovalsWhitelistTeamsOption; } set { this.ApprovalsWhitelistTeamsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (ApprovalsWhitelistUsername)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<List<string>?> ApprovalsWhitelistUsernameOption { get; private set; }

        /// <summary>
        /// Gets or Sets ApprovalsWhitelistUsername
        /// </summary>
        [JsonPropertyName("approvals_whitelist_username")]
        public List<string>? ApprovalsWhitelistUsername { get { return this.ApprovalsWhitelistUsernameOption; } set { this.ApprovalsWhitelistUsernameOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (BlockAdminMergeOverride)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> BlockAdminMergeOverrideOption { get; private set; }

        /// <summary>
        /// Gets or Sets BlockAdminMergeOverride
        /// </summary>
        [JsonPropertyName("block_admin_merge_override")]
        public bool? BlockAdminMergeOverride { get { return this.BlockAdminMergeOverrideOption; } set { this.BlockAdminMergeOverrideOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (BlockOnOfficialReviewRequests)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> BlockOnOfficialReviewRequestsOption { get; private set; }

        /// <summary>
        /// Gets or Sets BlockOnOfficialReviewRequests
        /// </summary>
        [JsonPropertyName("block_on_official_review_requests")]
        public bool? BlockOnOfficialReviewRequests { get { return this.BlockOnOfficialReviewRequestsOption; } set { this.BlockOnOfficialReviewRequestsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (BlockOnOutdatedBranch)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> BlockOnOutdatedBranchOption { get; private set; }

        /// <summary>
        /// Gets or Sets BlockOnOutdatedBranch
        /// </summary>
        [JsonPropertyName("block_on_outdated_branch")]
        public bool? BlockOnOutdatedBranch { get { return this.BlockOnOutdatedBranchOption; } set { this.BlockOnOutdatedBranchOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (BlockOnRejectedReviews)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> BlockOnRejectedReviewsOption { get; private set; }

        /// <summary>
        /// Gets or Sets BlockOnRejectedReviews
        /// </summary>
        [JsonPropertyName("block_on_rejected_reviews")]
        public bool? BlockOnRejectedReviews { get { return this.BlockOnRejectedReviewsOption; } set { this.BlockOnRejectedReviewsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (BranchName)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> BranchNameOption { get; private set; }

        /// <summary>
        /// The name of the branch
        /// </summary>
        /// <value>The name of the branch</value>
        [JsonPropertyName("branch_name")]
        public string? BranchName { get { return this.BranchNameOption; } set { this.BranchNameOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (CreatedAt)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<DateTime?> CreatedAtOption { get; private set; }

        /// <summary>
        /// Gets or Sets CreatedAt
        /// </summary>
        [JsonPropertyName("created_at")]
        public DateTime? CreatedAt { get { return this.CreatedAtOption; } set { this.CreatedAtOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (DismissStaleApprovals)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> DismissStaleApprovalsOption { get; private set; }

        /// <summary>
        /// Gets or Sets DismissStaleApprovals
        /// </summary>
        [JsonPropertyName("dismiss_stale_approvals")]
        public bool? DismissStaleApprovals { get { return this.DismissStaleApprovalsOption; } set { this.DismissStaleApprovalsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (EnableApprovalsWhitelist)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> EnableApprovalsWhitelistOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableApprovalsWhitelist
        /// </summary>
        [JsonPropertyName("enable_approvals_whitelist")]
        public bool? EnableApprovalsWhitelist { get { return this.EnableApprovalsWhitelistOption; } set { this.EnableApprovalsWhitelistOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (EnableForcePush)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> EnableForcePushOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableForcePush
        /// </summary>
        [JsonPropertyName("enable_force_push")]
        public bool? EnableForcePush { get { return this.EnableForcePushOption; } set { this.EnableForcePushOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (EnableForcePushAllowlist)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> EnableForcePushAllowlistOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableForcePushAllowlist
        /// </summary>
        [JsonPropertyName("enable_force_push_allowlist")]
        public bool? EnableForcePushAllowlist { get { return this.EnableForcePushAllowlistOption; } set { this.EnableForcePushAllowlistOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (EnableMergeWhitelist)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> EnableMergeWhitelistOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableMergeWhitelist
        /// </summary>
        [JsonPropertyName("enable_merge_whitelist")]
        public bool? EnableMergeWhitelist { get { return this.EnableMergeWhitelistOption; } set { this.EnableMergeWhitelistOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (EnablePush)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> EnablePushOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnablePush
        /// </summary>
        [JsonPropertyName("enable_push")]
        public bool? EnablePush { get { return this.EnablePushOption; } set { this.EnablePushOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (EnablePushWhitelist)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> EnablePushWhitelistOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnablePushWhitelist
        /// </summary>
        [JsonPropertyName("enable_push_whitelist")]
        public bool? EnablePushWhitelist { get { return this.EnablePushWhitelistOption; } set { this.EnablePushWhitelistOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (EnableStatusCheck)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> EnableStatusCheckOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableStatusCheck
        /// </summary>
        [JsonPropertyName("enable_status_check")]
        public bool? EnableStatusCheck { get { return this.EnableStatusCheckOption; } set { this.EnableStatusCheckOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (ForcePushAllowlistDeployKeys)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> ForcePushAllowlistDeployKeysOption { get; private set; }

        /// <summary>
        /// Gets or Sets ForcePushAllowlistDeployKeys
        /// </summary>
        [JsonPropertyName("force_push_allowlist_deploy_keys")]
        public bool? ForcePushAllowlistDeployKeys { get { return this.ForcePushAllowlistDeployKeysOption; } set { this.ForcePushAllowlistDeployKeysOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (ForcePushAllowlistTeams)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<List<string>?> ForcePushAllowlistTeamsOption { get; private set; }

        /// <summary>
        /// Gets or Sets ForcePushAllowlistTeams
        /// </summary>
        [JsonPropertyName("force_push_allowlist_teams")]
        public List<string>? ForcePushAllowlistTeams { get { return this.ForcePushAllowlistTeamsOption; } set { this.ForcePushAllowlistTeamsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (ForcePushAllowlistUsernames)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<List<string>?> ForcePushAllowlistUsernamesOption { get; private set; }

        /// <summary>
        /// Gets or Sets ForcePushAllowlistUsernames
        /// </summary>
        [JsonPropertyName("force_push_allowlist_usernames")]
        public List<string>? ForcePushAllowlistUsernames { get { return this.ForcePushAllowlistUsernamesOption; } set { this.ForcePushAllowlistUsernamesOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (IgnoreStaleApprovals)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> IgnoreStaleApprovalsOption { get; private set; }

        /// <summary>
        /// Gets or Sets IgnoreStaleApprovals
        /// </summary>
        [JsonPropertyName("ignore_stale_approvals")]
        public bool? IgnoreStaleApprovals { get { return this.IgnoreStaleApprovalsOption; } set { this.IgnoreStaleApprovalsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (MergeWhitelistTeams)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<List<string>?> MergeWhitelistTeamsOption { get; private set; }

        /// <summary>
        /// Gets or Sets MergeWhitelistTeams
        /// </summary>
        [JsonPropertyName("merge_whitelist_teams")]
        public List<string>? MergeWhitelistTeams { get { return this.MergeWhitelistTeamsOption; } set { this.MergeWhitelistTeamsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (MergeWhitelistUsernames)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<List<string>?> MergeWhitelistUsernamesOption { get; private set; }

        /// <summary>
        /// Gets or Sets MergeWhitelistUsernames
        /// </summary>
        [JsonPropertyName("merge_whitelist_usernames")]
        public List<string>? MergeWhitelistUsernames { get { return this.MergeWhitelistUsernamesOption; } set { this.MergeWhitelistUsernamesOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (Priority)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<long?> PriorityOption { get; private set; }

        /// <summary>
        /// Gets or Sets Priority
        /// </summary>
        [JsonPropertyName("priority")]
        public long? Priority { get { return this.PriorityOption; } set { this.PriorityOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (ProtectedFilePatterns)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> ProtectedFilePatternsOption { get; private set; }

        /// <summary>
        /// Gets or Sets ProtectedFilePatterns
        /// </summary>
        [JsonPropertyName("protected_file_patterns")]
        public string? ProtectedFilePatterns { get { return this.ProtectedFilePatternsOption; } set { this.ProtectedFilePatternsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (PushWhitelistDeployKeys)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> PushWhitelistDeployKeysOption { get; private set; }

        /// <summary>
        /// Gets or Sets PushWhitelistDeployKeys
        /// </summary>
        [JsonPropertyName("push_whitelist_deploy_keys")]
        public bool? PushWhitelistDeployKeys { get { return this.PushWhitelistDeployKeysOption; } set { this.PushWhitelistDeployKeysOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (PushWhitelistTeams)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<List<string>?> PushWhitelistTeamsOption { get; private set; }

        /// <summary>
        /// Gets or Sets PushWhitelistTeams
        /// </summary>
        [JsonPropertyName("push_whitelist_teams")]
        public List<string>? PushWhitelistTeams { get { return this.PushWhitelistTeamsOption; } set { this.PushWhitelistTeamsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (PushWhitelistUsernames)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<List<string>?> PushWhitelistUsernamesOption { get; private set; }

        /// <summary>
        /// Gets or Sets PushWhitelistUsernames
        /// </summary>
        [JsonPropertyName("push_whitelist_usernames")]
        public List<string>? PushWhitelistUsernames { get { return this.PushWhitelistUsernamesOption; } set { this.PushWhitelistUsernamesOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (RequireSignedCommits)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<bool?> RequireSignedCommitsOption { get; private set; }

        /// <summary>
        /// Gets or Sets RequireSignedCommits
        /// </summary>
        [JsonPropertyName("require_signed_commits")]
        public bool? RequireSignedCommits { get { return this.RequireSignedCommitsOption; } set { this.RequireSignedCommitsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (RequiredApprovals)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<long?> RequiredApprovalsOption { get; private set; }

        /// <summary>
        /// Gets or Sets RequiredApprovals
        /// </summary>
        [JsonPropertyName("required_approvals")]
        public long? RequiredApprovals { get { return this.RequiredApprovalsOption; } set { this.RequiredApprovalsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (RuleName)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> RuleNameOption { get; private set; }

        /// <summary>
        /// The name of the branch protection rule
        /// </summary>
        /// <value>The name of the branch protection rule</value>
        [JsonPropertyName("rule_name")]
        public string? RuleName { get { return this.RuleNameOption; } set { this.RuleNameOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (StatusCheckContexts)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<List<string>?> StatusCheckContextsOption { get; private set; }

        /// <summary>
        /// Gets or Sets StatusCheckContexts
        /// </summary>
        [JsonPropertyName("status_check_contexts")]
        public List<string>? StatusCheckContexts { get { return this.StatusCheckContextsOption; } set { this.StatusCheckContextsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (UnprotectedFilePatterns)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<string?> UnprotectedFilePatternsOption { get; private set; }

        /// <summary>
        /// Gets or Sets UnprotectedFilePatterns
        /// </summary>
        [JsonPropertyName("unprotected_file_patterns")]
        public string? UnprotectedFilePatterns { get { return this.UnprotectedFilePatternsOption; } set { this.UnprotectedFilePatternsOption = new(value); } }

        /// <summary>
        /// Used to track if the property is set (even if it's null). (UpdatedAt)
        /// </summary>
        [JsonIgnore]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public Option<DateTime?> UpdatedAtOption { get; private set; }

        /// <summary>
        /// Gets or Sets UpdatedAt
        /// </summary>
        [JsonPropertyName("updated_at")]
        public DateTime? UpdatedAt { get { return this.UpdatedAtOption; } set { this.UpdatedAtOption = new(value); } }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The text uses a fixed layout: a header line, one "  Name: value" line per property
            // in the same order as the constructor parameters, then a closing brace. Every line
            // ends with "\n" rather than Environment.NewLine, so the output is identical on every
            // platform.
            var sb = new System.Text.StringBuilder();
            // The class name in the header is a literal string. Renaming the class does not change
            // this text.
            sb.Append("class BranchProtection {\n");
            // List properties go through StringBuilder.Append(object), which calls the list's own
            // ToString. The entries of the list are not written one by one. A null list appends
            // nothing, so the line ends right after "ApprovalsWhitelistTeams: ".
            sb.Append("  ApprovalsWhitelistTeams: ").Append(ApprovalsWhitelistTeams).Append("\n");
            sb.Append("  ApprovalsWhitelistUsername: ").Append(ApprovalsWhitelistUsername).Append("\n");
            // A nullable bool is boxed on its way to Append(object). True prints as "True", false
            // as "False", and null leaves the value part empty. An unset field and one set to null
            // therefore print the same.
            sb.Append("  BlockAdminMergeOverride: ").Append(BlockAdminMergeOverride).Append("\n");
            sb.Append("  BlockOnOfficialReviewRequests: ").Append(BlockOnOfficialReviewRequests).Append("\n");
            sb.Append("  BlockOnOutdatedBranch: ").Append(BlockOnOutdatedBranch).Append("\n");
            sb.Append("  BlockOnRejectedReviews: ").Append(BlockOnRejectedReviews).Append("\n");
            // A null string appends nothing, so an absent BranchName gives "  BranchName: "
            // followed directly by the newline. An empty string gives the same line.
            sb.Append("  BranchName: ").Append(BranchName).Append("\n");
            // DateTime values are written with DateTime.ToString through Append(object), which
            // uses the current culture. The same instance can print differently on machines with
            // different regional settings, so this text is not meant to be parsed back.
            sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
            sb.Append("  DismissStaleApprovals: ").Append(DismissStaleApprovals).Append("\n");
            sb.Append("  EnableApprovalsWhitelist: ").Append(EnableApprovalsWhitelist).Append("\n");
            sb.Append("  EnableForcePush: ").Append(EnableForcePush).Append("\n");
            sb.Append("  EnableForcePushAllowlist: ").Append(EnableForcePushAllowlist).Append("\n");
            sb.Append("  EnableMergeWhitelist: ").Append(EnableMergeWhitelist).Append("\n");
            sb.Append("  EnablePush: ").Append(EnablePush).Append("\n");
            sb.Append("  EnablePushWhitelist: ").Append(EnablePushWhitelist).Append("\n");
            sb.Append("  EnableStatusCheck: ").Append(EnableStatusCheck).Append("\n");
            // ForcePushAllowlistDeployKeys is a flag, not a list, so it prints as True, False or
            // nothing, unlike the team and username lists on the following lines.
            sb.Append("  ForcePushAllowlistDeployKeys: ").Append(ForcePushAllowlistDeployKeys).Append("\n");
            sb.Append("  ForcePushAllowlistTeams: ").Append(ForcePushAllowlistTeams).Append("\n");
            sb.Append("  ForcePushAllowlistUsernames: ").Append(ForcePushAllowlistUsernames).Append("\n");
            sb.Append("  IgnoreStaleApprovals: ").Append(IgnoreStaleApprovals).Append("\n");
            sb.Append("  MergeWhitelistTeams: ").Append(MergeWhitelistTeams).Append("\n");
            sb.Append("  MergeWhitelistUsernames: ").Append(MergeWhitelistUsernames).Append("\n");
            // Priority and RequiredApprovals print as plain integers through the culture-aware
            // long formatting. A null value leaves the line empty after the colon.
            sb.Append("  Priority: ").Append(Priority).Append("\n");
            // The pattern strings are written verbatim. A value that contains its own newline will
            // split across several lines of this output.
            sb.Append("  ProtectedFilePatterns: ").Append(ProtectedFilePatterns).Append("\n");
            sb.Append("  PushWhitelistDeployKeys: ").Append(PushWhitelistDeployKeys).Append("\n");
            sb.Append("  PushWhitelistTeams: ").Append(PushWhitelistTeams).Append("\n");
            sb.Append("  PushWhitelistUsernames: ").Append(PushWhitelistUsernames).Append("\n");
            sb.Append("  RequireSignedCommits: ").Append(RequireSignedCommits).Append("\n");
            sb.Append("  RequiredApprovals: ").Append(RequiredApprovals).Append("\n");
            sb.Append("  RuleName: ").Append(RuleName).Append("\n");
            // StatusCheckContexts follows the same list rule as the other lists: the list's own
            // ToString output or nothing, never its individual contexts.
            sb.Append("  StatusCheckContexts: ").Append(StatusCheckContexts).Append("\n");
            sb.Append("  UnprotectedFilePatterns: ").Append(UnprotectedFilePatterns).Append("\n");
            // UpdatedAt is the last property line. New properties should be added above the
            // closing brace in constructor order to keep the layout consistent.
            sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
            // The closing line also ends with "\n", so the whole string always ends in a newline.
            // Callers that concatenate several objects get one per block without adding
            // separators.
            sb.Append("}\n");
            // A new string is built on every call and nothing is cached, so the text always
            // reflects the current property values.
            return sb.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rule is checked for any property. Every combination of values, including nulls,
            // empty lists and any Priority or RequiredApprovals, produces an empty result sequence
            // and is treated as valid by Validator. Rules added here should yield one
            // ValidationResult per failure instead of throwing, so callers still receive the full
            // list.
            yield break;
        }
    }
}
