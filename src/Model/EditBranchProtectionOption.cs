/*
 * Holds the request body for editing a branch protection rule. Each field can be left out, given a
 * value, or given null, and a System.Text.Json converter reads and writes this body. Each plain
 * property is a view over a public Client.Option property with a private setter. The plain getter
 * unwraps that Option, the setter wraps the value in a new Option, and the Option's IsSet flag,
 * not the value, decides whether the converter writes a key. Read walks the JSON tokens into one
 * Option local per key, rejects any key whose value is null, and hands the Options to the
 * constructor by position. Write opens an object and delegates to WriteProperties, which first
 * rejects set-but-null list and string fields and then emits only the set ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel;
using System.Text;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// EditBranchProtectionOption options for editing a branch protection
    /// </summary>
    public partial class EditBranchProtectionOption : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditBranchProtectionOption" /> class.
        /// </summary>
        /// <param name="approvalsWhitelistTeams">approvalsWhitelistTeams</param>
        /// <param name="approvalsWhitelistUsername">approvalsWhitelistUsername</param>
        /// <param name="blockAdminMergeOverride">blockAdminMergeOverride</param>
        /// <param name="blockOnOfficialReviewRequests">blockOnOfficialReviewRequests</param>
        /// <param name="blockOnOutdatedBranch">blockOnOutdatedBranch</param>
        /// <param name="blockOnRejectedReviews">blockOnRejectedReviews</param>
        /// <param name="dismissStaleApprovals">dismissStaleApprovals</param>
        /// <param name="enableApprovalsWhitelist">enableApprovalsWhitelist</param>
        /// <param name="enableForcePush">enableForcePush</param>
        /// <param name="enableForcePushAllowlist">enableForcePushAllowlist</param>
        /// <param name="enableMergeWhitelist">enableMergeWhitelist</param>
        /// <param name="enablePush">enablePush</param>
        /// <param name="enablePushWhitelist">enablePushWhitelist</param>
        /// <param name="enableStatusCheck">enableStatusCheck</param>
        /// <param name="forcePushAllowlistDeployKeys">forcePushAllowlistDeployKeys</param>
        /// <param name="forcePushAllowlistTeams">forcePushAllowlistTeams</param>
        /// <param name="forcePushAllowlistUsernames">forcePushAllowlistUsernames</param>
        /// <param name="ignoreStaleApprovals">ignoreStaleApprovals</param>
        /// <param name="mergeWhitelistTeams">mergeWhitelistTeams</param>
        /// <param name="mergeWhitelistUsernames">mergeWhitelistUsernames</param>
        /// <param name="priority">priority</param>
        /// <param name="protectedFilePatterns">protectedFilePatterns</param>
        /// <param name="pushWhitelistDeployKeys">pushWhitelistDeployKeys</param>
        /// <param name="pushWhitelistTeams">pushWhitelistTeams</param>
        /// <param name="pushWhitelistUsernames">pushWhitelistUsernames</param>
        /// <param name="requireSignedCommits">requireSignedCommits</param>
        /// <param name="requiredApprovals">requiredApprovals</param>
        /// <param name="statusCheckContexts">statusCheckContexts</param>
        /// <param name="unprotectedFilePatterns">unprotectedFilePatterns</param>
        [JsonConstructor]
        public EditBranchProtectionOption(Client.Option<List<string>> approvalsWhitelistTeams = default, Client.Option<List<string>> approvalsWhitelistUsername = default, Client.Option<bool?> blockAdminMergeOverride = default, Client.Option<bool?> blockOnOfficialReviewRequests = default, Client.Option<bool?> blockOnOutdatedBranch = default, Client.Option<bool?> blockOnRejectedReviews = default, Client.Option<bool?> dismissStaleApprovals = default, Client.Option<bool?> enableApprovalsWhitelist = default, Client.Option<bool?> enableForcePush = default, Client.Option<bool?> enableForcePushAllowlist = default, Client.Option<bool?> enableMergeWhitelist = default, Client.Option<bool?> enablePush = default, Client.Option<bool?> enablePushWhitelist = default, Client.Option<bool?> enableStatusCheck = default, Client.Option<bool?> forcePushAllowlistDeployKeys = default, Client.Option<List<string>> forcePushAllowlistTeams = default, Client.Option<List<string>> forcePushAllowlistUsernames = default, Client.Option<bool?> ignoreStaleApprovals = default, Client.Option<List<string>> mergeWhitelistTeams = default, Client.Option<List<string>> mergeWhitelistUsernames = default, Client.Option<long?> priority = default, Client.Option<string> protectedFilePatterns = default, Client.Option<bool?> pushWhitelistDeployKeys = default, Client.Option<List<string>> pushWhitelistTeams = default, Client.Option<List<string>> pushWhitelistUsernames = default, Client.Option<bool?> requireSignedCommits = default, Client.Option<long?> requiredApprovals = default, Client.Option<List<string>> statusCheckContexts = default, Client.Option<string> unprotectedFilePatterns = default)
        {
            // Arguments are stored as the Option wrappers themselves, not as unwrapped values, so
            // whatever IsSet state the caller built travels with the instance and later decides
            // which keys WriteProperties emits. The Option properties have private setters, so
            // after construction only the plain property setters can replace them.
            ApprovalsWhitelistTeamsOption = approvalsWhitelistTeams;
            // The parameter and its JSON key approvals_whitelist_username are singular, unlike the
            // other *_usernames fields, and the converter matches that exact spelling.
            ApprovalsWhitelistUsernameOption = approvalsWhitelistUsername;
            // The converter's Read passes its locals to this constructor by position, and many
            // neighbouring parameters share the type Option<bool?>. A reordering here that is not
            // mirrored there would still compile but would silently put values into the wrong
            // fields.
            BlockAdminMergeOverrideOption = blockAdminMergeOverride;
            BlockOnOfficialReviewRequestsOption = blockOnOfficialReviewRequests;
            BlockOnOutdatedBranchOption = blockOnOutdatedBranch;
            BlockOnRejectedReviewsOption = blockOnRejectedReviews;
            // Fields are stored independently; neither this constructor nor Validate checks
            // combinations such as dismissStaleApprovals together with ignoreStaleApprovals.
            DismissStaleApprovalsOption = dismissStaleApprovals;
            EnableApprovalsWhitelistOption = enableApprovalsWhitelist;
            // enableForcePush false combined with a non-empty force-push allowlist is accepted and
            // stored as given; no cross-field rule is enforced anywhere in this class.
            EnableForcePushOption = enableForcePush;
            EnableForcePushAllowlistOption = enableForcePushAllowlist;
            EnableMergeWhitelistOption = enableMergeWhitelist;
            EnablePushOption = enablePush;
            EnablePushWhitelistOption = enablePushWhitelist;
            EnableStatusCheckOption = enableStatusCheck;
            // forcePushAllowlistDeployKeys is a single bool?, although the neighbouring allowlist
            // fields are lists, and the converter reads and writes it with GetBoolean and
            // WriteBoolean.
            ForcePushAllowlistDeployKeysOption = forcePushAllowlistDeployKeys;
            ForcePushAllowlistTeamsOption = forcePushAllowlistTeams;
            ForcePushAllowlistUsernamesOption = forcePushAllowlistUsernames;
            IgnoreStaleApprovalsOption = ignoreStaleApprovals;
            MergeWhitelistTeamsOption = mergeWhitelistTeams;
            MergeWhitelistUsernamesOption = mergeWhitelistUsernames;
            // priority and requiredApprovals are the only long? fields. The converter reads them
            // with GetInt64 and writes them with WriteNumber.
            PriorityOption = priority;
            // The two file-pattern fields are single strings, not lists. Any set of patterns has
            // to travel inside one string, whose format nothing in this class inspects.
            ProtectedFilePatternsOption = protectedFilePatterns;
            PushWhitelistDeployKeysOption = pushWhitelistDeployKeys;
            PushWhitelistTeamsOption = pushWhitelistTeams;
            PushWhitelistUsernamesOption = pushWhitelistUsernames;
            RequireSignedCommitsOption = requireSignedCommits;
            // requiredApprovals has no range check here or in Validate, so a value such as -1 is
            // stored and later serialized unchanged.
            RequiredApprovalsOption = requiredApprovals;
            StatusCheckContextsOption = statusCheckContexts;
            // Once this last assignment runs, every Option property reflects its argument; no
            // field is left to a separate default.
            UnprotectedFilePatternsOption = unprotectedFilePatterns;
        }

        /// <summary>
        /// Used to track the state of ApprovalsWhitelistTeams
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> ApprovalsWhitelistTeamsOption { get; private set; }

        /// <summary>
        /// Gets or Sets ApprovalsWhitelistTeams
        /// </summary>
        [JsonPropertyName("approvals_whitelist_teams")]
        public List<string> ApprovalsWhitelistTeams { get { return this.ApprovalsWhitelistTeamsOption; } set { this.ApprovalsWhitelistTeamsOption = new(value); } }

        /// <summary>
        /// Used to track the state of ApprovalsWhitelistUsername
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> ApprovalsWhitelistUsernameOption { get; private set; }

        /// <summary>
        /// Gets or Sets ApprovalsWhitelistUsername
        /// </summary>
        [JsonPropertyName("approvals_whitelist_username")]
        public List<string> ApprovalsWhitelistUsername { get { return this.ApprovalsWhitelistUsernameOption; } set { this.ApprovalsWhitelistUsernameOption = new(value); } }

        /// <summary>
        /// Used to track the state of BlockAdminMergeOverride
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> BlockAdminMergeOverrideOption { get; private set; }

        /// <summary>
        /// Gets or Sets BlockAdminMergeOverride
        /// </summary>
        [JsonPropertyName("block_admin_merge_override")]
        public bool? BlockAdminMergeOverride { get { return this.BlockAdminMergeOverrideOption; } set { this.BlockAdminMergeOverrideOption = new(value); } }

        /// <summary>
        /// Used to track the state of BlockOnOfficialReviewRequests
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> BlockOnOfficialReviewRequestsOption { get; private set; }

        /// <summary>
        /// Gets or Sets BlockOnOfficialReviewRequests
        /// </summary>
        [JsonPropertyName("block_on_official_review_requests")]
        public bool? BlockOnOfficialReviewRequests { get { return this.BlockOnOfficialReviewRequestsOption; } set { this.BlockOnOfficialReviewRequestsOption = new(value); } }

        /// <summary>
        /// Used to track the state of BlockOnOutdatedBranch
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> BlockOnOutdatedBranchOption { get; private set; }

        /// <summary>
        /// Gets or Sets BlockOnOutdatedBranch
        /// </summary>
        [JsonPropertyName("block_on_outdated_branch")]
        public bool? BlockOnOutdatedBranch { get { return this.BlockOnOutdatedBranchOption; } set { this.BlockOnOutdatedBranchOption = new(value); } }

        /// <summary>
        /// Used to track the state of BlockOnRejectedReviews
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> BlockOnRejectedReviewsOption { get; private set; }

        /// <summary>
        /// Gets or Sets BlockOnRejectedReviews
        /// </summary>
        [JsonPropertyName("block_on_rejected_reviews")]
        public bool? BlockOnRejectedReviews { get { return this.BlockOnRejectedReviewsOption; } set { this.BlockOnRejectedReviewsOption = new(value); } }

        /// <summary>
        /// Used to track the state of DismissStaleApprovals
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> DismissStaleApprovalsOption { get; private set; }

        /// <summary>
        /// Gets or Sets DismissStaleApprovals
        /// </summary>
        [JsonPropertyName("dismiss_stale_approvals")]
        public bool? DismissStaleApprovals { get { return this.DismissStaleApprovalsOption; } set { this.DismissStaleApprovalsOption = new(value); } }

        /// <summary>
        /// Used to track the state of EnableApprovalsWhitelist
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> EnableApprovalsWhitelistOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableApprovalsWhitelist
        /// </summary>
        [JsonPropertyName("enable_approvals_whitelist")]
        public bool? EnableApprovalsWhitelist { get { return this.EnableApprovalsWhitelistOption; } set { this.EnableApprovalsWhitelistOption = new(value); } }

        /// <summary>
        /// Used to track the state of EnableForcePush
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> EnableForcePushOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableForcePush
        /// </summary>
        [JsonPropertyName("enable_force_push")]
        public bool? EnableForcePush { get { return this.EnableForcePushOption; } set { this.EnableForcePushOption = new(value); } }

        /// <summary>
        /// Used to track the state of EnableForcePushAllowlist
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> EnableForcePushAllowlistOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableForcePushAllowlist
        /// </summary>
        [JsonPropertyName("enable_force_push_allowlist")]
        public bool? EnableForcePushAllowlist { get { return this.EnableForcePushAllowlistOption; } set { this.EnableForcePushAllowlistOption = new(value); } }

        /// <summary>
        /// Used to track the state of EnableMergeWhitelist
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> EnableMergeWhitelistOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableMergeWhitelist
        /// </summary>
        [JsonPropertyName("enable_merge_whitelist")]
        public bool? EnableMergeWhitelist { get { return this.EnableMergeWhitelistOption; } set { this.EnableMergeWhitelistOption = new(value); } }

        /// <summary>
        /// Used to track the state of EnablePush
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> EnablePushOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnablePush
        /// </summary>
        [JsonPropertyName("enable_push")]
        public bool? EnablePush { get { return this.EnablePushOption; } set { this.EnablePushOption = new(value); } }

        /// <summary>
        /// Used to track the state of EnablePushWhitelist
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> EnablePushWhitelistOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnablePushWhitelist
        /// </summary>
        [JsonPropertyName("enable_push_whitelist")]
        public bool? EnablePushWhitelist { get { return this.EnablePushWhitelistOption; } set { this.EnablePushWhitelistOption = new(value); } }

        /// <summary>
        /// Used to track the state of EnableStatusCheck
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> EnableStatusCheckOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnableStatusCheck
        /// </summary>
        [JsonPropertyName("enable_status_check")]
        public bool? EnableStatusCheck { get { return this.EnableStatusCheckOption; } set { this.EnableStatusCheckOption = new(value); } }

        /// <summary>
        /// Used to track the state of ForcePushAllowlistDeployKeys
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> ForcePushAllowlistDeployKeysOption { get; private set; }

        /// <summary>
        /// Gets or Sets ForcePushAllowlistDeployKeys
        /// </summary>
        [JsonPropertyName("force_push_allowlist_deploy_keys")]
        public bool? ForcePushAllowlistDeployKeys { get { return this.ForcePushAllowlistDeployKeysOption; } set { this.ForcePushAllowlistDeployKeysOption = new(value); } }

        /// <summary>
        /// Used to track the state of ForcePushAllowlistTeams
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> ForcePushAllowlistTeamsOption { get; private set; }

        /// <summary>
        /// Gets or Sets ForcePushAllowlistTeams
        /// </summary>
        [JsonPropertyName("force_push_allowlist_teams")]
        public List<string> ForcePushAllowlistTeams { get { return this.ForcePushAllowlistTeamsOption; } set { this.ForcePushAllowlistTeamsOption = new(value); } }

        /// <summary>
        /// Used to track the state of ForcePushAllowlistUsernames
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> ForcePushAllowlistUsernamesOption { get; private set; }

        /// <summary>
        /// Gets or Sets ForcePushAllowlistUsernames
        /// </summary>
        [JsonPropertyName("force_push_allowlist_usernames")]
        public List<string> ForcePushAllowlistUsernames { get { return this.ForcePushAllowlistUsernamesOption; } set { this.ForcePushAllowlistUsernamesOption = new(value); } }

        /// <summary>
        /// Used to track the state of IgnoreStaleApprovals
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> IgnoreStaleApprovalsOption { get; private set; }

        /// <summary>
        /// Gets or Sets IgnoreStaleApprovals
        /// </summary>
        [JsonPropertyName("ignore_stale_approvals")]
        public bool? IgnoreStaleApprovals { get { return this.IgnoreStaleApprovalsOption; } set { this.IgnoreStaleApprovalsOption = new(value); } }

        /// <summary>
        /// Used to track the state of MergeWhitelistTeams
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> MergeWhitelistTeamsOption { get; private set; }

        /// <summary>
        /// Gets or Sets MergeWhitelistTeams
        /// </summary>
        [JsonPropertyName("merge_whitelist_teams")]
        public List<string> MergeWhitelistTeams { get { return this.MergeWhitelistTeamsOption; } set { this.MergeWhitelistTeamsOption = new(value); } }

        /// <summary>
        /// Used to track the state of MergeWhitelistUsernames
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> MergeWhitelistUsernamesOption { get; private set; }

        /// <summary>
        /// Gets or Sets MergeWhitelistUsernames
        /// </summary>
        [JsonPropertyName("merge_whitelist_usernames")]
        public List<string> MergeWhitelistUsernames { get { return this.MergeWhitelistUsernamesOption; } set { this.MergeWhitelistUsernamesOption = new(value); } }

        /// <summary>
        /// Used to track the state of Priority
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> PriorityOption { get; private set; }

        /// <summary>
        /// Gets or Sets Priority
        /// </summary>
        [JsonPropertyName("priority")]
        public long? Priority { get { return this.PriorityOption; } set { this.PriorityOption = new(value); } }

        /// <summary>
        /// Used to track the state of ProtectedFilePatterns
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> ProtectedFilePatternsOption { get; private set; }

        /// <summary>
        /// Gets or Sets ProtectedFilePatterns
        /// </summary>
        [JsonPropertyName("protected_file_patterns")]
        public string ProtectedFilePatterns { get { return this.ProtectedFilePatternsOption; } set { this.ProtectedFilePatternsOption = new(value); } }

        /// <summary>
        /// Used to track the state of PushWhitelistDeployKeys
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> PushWhitelistDeployKeysOption { get; private set; }

        /// <summary>
        /// Gets or Sets PushWhitelistDeployKeys
        /// </summary>
        [JsonPropertyName("push_whitelist_deploy_keys")]
        public bool? PushWhitelistDeployKeys { get { return this.PushWhitelistDeployKeysOption; } set { this.PushWhitelistDeployKeysOption = new(value); } }

        /// <summary>
        /// Used to track the state of PushWhitelistTeams
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> PushWhitelistTeamsOption { get; private set; }

        /// <summary>
        /// Gets or Sets PushWhitelistTeams
        /// </summary>
        [JsonPropertyName("push_whitelist_teams")]
        public List<string> PushWhitelistTeams { get { return this.PushWhitelistTeamsOption; } set { this.PushWhitelistTeamsOption = new(value); } }

        /// <summary>
        /// Used to track the state of PushWhitelistUsernames
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> PushWhitelistUsernamesOption { get; private set; }

        /// <summary>
        /// Gets or Sets PushWhitelistUsernames
        /// </summary>
        [JsonPropertyName("push_whitelist_usernames")]
        public List<string> PushWhitelistUsernames { get { return this.PushWhitelistUsernamesOption; } set { this.PushWhitelistUsernamesOption = new(value); } }

        /// <summary>
        /// Used to track the state of RequireSignedCommits
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> RequireSignedCommitsOption { get; private set; }

        /// <summary>
        /// Gets or Sets RequireSignedCommits
        /// </summary>
        [JsonPropertyName("require_signed_commits")]
        public bool? RequireSignedCommits { get { return this.RequireSignedCommitsOption; } set { this.RequireSignedCommitsOption = new(value); } }

        /// <summary>
        /// Used to track the state of RequiredApprovals
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> RequiredApprovalsOption { get; private set; }

        /// <summary>
        /// Gets or Sets RequiredApprovals
        /// </summary>
        [JsonPropertyName("required_approvals")]
        public long? RequiredApprovals { get { return this.RequiredApprovalsOption; } set { this.RequiredApprovalsOption = new(value); } }

        /// <summary>
        /// Used to track the state of StatusCheckContexts
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<string>> StatusCheckContextsOption { get; private set; }

        /// <summary>
        /// Gets or Sets StatusCheckContexts
        /// </summary>
        [JsonPropertyName("status_check_contexts")]
        public List<string> StatusCheckContexts { get { return this.StatusCheckContextsOption; } set { this.StatusCheckContextsOption = new(value); } }

        /// <summary>
        /// Used to track the state of UnprotectedFilePatterns
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> UnprotectedFilePatternsOption { get; private set; }

        /// <summary>
        /// Gets or Sets UnprotectedFilePatterns
        /// </summary>
        [JsonPropertyName("unprotected_file_patterns")]
        public string UnprotectedFilePatterns { get { return this.UnprotectedFilePatternsOption; } set { this.UnprotectedFilePatternsOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The result is a multi-line debug dump with one indented "Name: value" line per
            // field, listed in the same order as the constructor parameters.
            StringBuilder sb = new StringBuilder();
            // Lines end with a literal "\n" rather than Environment.NewLine, so the text is the
            // same on every platform.
            sb.Append("class EditBranchProtectionOption {\n");
            // The getter first converts the Option to the property type, and that converted value
            // is what gets appended.
            sb.Append("  ApprovalsWhitelistTeams: ").Append(ApprovalsWhitelistTeams).Append("\n");
            sb.Append("  ApprovalsWhitelistUsername: ").Append(ApprovalsWhitelistUsername).Append("\n");
            // bool? has no StringBuilder.Append overload of its own, so the value is boxed and
            // goes through Append(object). true prints as "True", and null appends nothing, which
            // leaves "  BlockAdminMergeOverride: " followed directly by the newline.
            sb.Append("  BlockAdminMergeOverride: ").Append(BlockAdminMergeOverride).Append("\n");
            sb.Append("  BlockOnOfficialReviewRequests: ").Append(BlockOnOfficialReviewRequests).Append("\n");
            sb.Append("  BlockOnOutdatedBranch: ").Append(BlockOnOutdatedBranch).Append("\n");
            sb.Append("  BlockOnRejectedReviews: ").Append(BlockOnRejectedReviews).Append("\n");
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
            // Priority also goes through Append(object) after boxing. For example, 5 prints as "
            // Priority: 5", and null leaves the line empty after the colon.
            sb.Append("  Priority: ").Append(Priority).Append("\n");
            // string uses Append(string), where a null string appends nothing, so a null
            // ProtectedFilePatterns gives an empty value on this line.
            sb.Append("  ProtectedFilePatterns: ").Append(ProtectedFilePatterns).Append("\n");
            sb.Append("  PushWhitelistDeployKeys: ").Append(PushWhitelistDeployKeys).Append("\n");
            sb.Append("  PushWhitelistTeams: ").Append(PushWhitelistTeams).Append("\n");
            sb.Append("  PushWhitelistUsernames: ").Append(PushWhitelistUsernames).Append("\n");
            sb.Append("  RequireSignedCommits: ").Append(RequireSignedCommits).Append("\n");
            sb.Append("  RequiredApprovals: ").Append(RequiredApprovals).Append("\n");
            sb.Append("  StatusCheckContexts: ").Append(StatusCheckContexts).Append("\n");
            // The last field line is followed by the closing brace line, so the output ends in
            // "}\n".
            sb.Append("  UnprotectedFilePatterns: ").Append(UnprotectedFilePatterns).Append("\n");
            sb.Append("}\n");
            // Nothing is cached; each call rebuilds the text from the current property values.
            return sb.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Validate is implemented explicitly, so it is reachable only through
            // IValidatableObject. yield break turns it into an iterator that returns an empty
            // sequence, so this method reports no validation errors for any field values,
            // including requiredApprovals = -1 or a null list.
            yield break;
        }
    }

    /// <summary>
    /// This JsonConverter maps EditBranchProtectionOption to and from the snake_case keys written
    /// on its properties. It spells those keys out itself rather than reading the JsonPropertyName
    /// attributes, so renaming a key means changing the attribute, the case label in Read and the
    /// name written in WriteProperties together.
    /// </summary>
    public class EditBranchProtectionOptionJsonConverter : JsonConverter<EditBranchProtectionOption>
    {
        /// <summary>
        /// The method is entered with the reader on the token that opens the value and returns with
        /// the reader on the matching end token, which is where a JsonConverter's Read has to stop
        /// for the serializer to continue.
        /// </summary>
        public override EditBranchProtectionOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The starting depth serves two purposes: it identifies the end token that closes this
            // value, and it separates this object's own keys from keys inside nested values. For a
            // top-level object opened at depth 0, its keys sit at depth 1 and its closing brace at
            // depth 0.
            int currentDepth = utf8JsonReader.CurrentDepth;
            // Any start other than an object or array opening, such as a bare string or number,
            // fails here with JsonException before any field is read.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // An array start is accepted as well. The loop then ends at the matching EndArray, and
            // because property names inside the array's elements sit two levels below the start,
            // none of them match the key test, so no field is taken from such input.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;
            // Each local starts as a default Option. A key absent from the JSON leaves its local
            // untouched, and it reaches the constructor in that state.
            Option<List<string>?> approvalsWhitelistTeams = default;
            Option<List<string>?> approvalsWhitelistUsername = default;
            Option<bool?> blockAdminMergeOverride = default;
            Option<bool?> blockOnOfficialReviewRequests = default;
            Option<bool?> blockOnOutdatedBranch = default;
            Option<bool?> blockOnRejectedReviews = default;
            Option<bool?> dismissStaleApprovals = default;
            Option<bool?> enableApprovalsWhitelist = default;
            Option<bool?> enableForcePush = default;
            Option<bool?> enableForcePushAllowlist = default;
            Option<bool?> enableMergeWhitelist = default;
            Option<bool?> enablePush = default;
            Option<bool?> enablePushWhitelist = default;
            Option<bool?> enableStatusCheck = default;
            Option<bool?> forcePushAllowlistDeployKeys = default;
            Option<List<string>?> forcePushAllowlistTeams = default;
            Option<List<string>?> forcePushAllowlistUsernames = default;
            Option<bool?> ignoreStaleApprovals = default;
            Option<List<string>?> mergeWhitelistTeams = default;
            Option<List<string>?> mergeWhitelistUsernames = default;
            // priority and requiredApprovals are held as Option<long?> so that a JSON null can be
            // captured and rejected after the loop instead of failing inside GetInt64.
            Option<long?> priority = default;
            // The ? on string and List<string> is only a nullability annotation. These locals
            // still pass to the constructor's Option<string> and Option<List<string>> parameters.
            Option<string?> protectedFilePatterns = default;
            Option<bool?> pushWhitelistDeployKeys = default;
            Option<List<string>?> pushWhitelistTeams = default;
            Option<List<string>?> pushWhitelistUsernames = default;
            Option<bool?> requireSignedCommits = default;
            Option<long?> requiredApprovals = default;
            Option<List<string>?> statusCheckContexts = default;
            Option<string?> unprotectedFilePatterns = default;
            
            // Each pass advances one token. If Read() returns false because the input runs out,
            // the loop ends without having seen the closing token.
            while (utf8JsonReader.Read())
            {
                // The end test also compares depth, so the EndObject of a nested value (for
                // example, one inside an unknown key at depth currentDepth + 1) does not stop the
                // loop. Only the brace that closes the starting object does.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // The same depth rule applies to arrays. A nested array's EndArray at a deeper
                // level does not end an array that was opened at currentDepth.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only property names exactly one level below the start are fields of this object.
                // Names inside nested values fail this test and are passed over token by token.
                // For example, {"x":{"priority":1},"priority":2} yields priority 2, because the
                // inner name is at depth 2 and ignored.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    // GetString returns the unescaped key, so a key written with JSON escapes
                    // still matches its case label. The switch is exact and case-sensitive, so
                    // "Priority" falls to the default branch.
                    string? propertyName = utf8JsonReader.GetString();
                    // This moves from the name to the first token of its value, which every case
                    // below expects: a scalar token, or the StartArray or Null token that
                    // JsonSerializer.Deserialize starts from. The return value is not checked.
                    utf8JsonReader.Read();

                    // Duplicate keys are not rejected. Each occurrence overwrites the same local,
                    // so the last one wins; "priority":1,"priority":7 yields 7.
                    switch (propertyName)
                    {
                        // The list keys are the only ones whose value spans several tokens, and
                        // they are handed to the serializer whole rather than read token by token.
                        case "approvals_whitelist_teams":
                            // Deserialize consumes the whole array and leaves the reader on its
                            // EndArray, so the loop's next Read reaches the following key. A JSON
                            // null produces a null list, which is rejected after the loop, while a
                            // number or an element like 1 inside the array makes the serializer
                            // throw JsonException.
                            approvalsWhitelistTeams = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // The key spelling, singular "username", has to match the JSON exactly;
                        // "approvals_whitelist_usernames" would fall to the default branch and be
                        // ignored.
                        case "approvals_whitelist_username":
                            approvalsWhitelistUsername = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // The bool keys share one pattern: the value token is already current, so
                        // it is read in place with no further Read call.
                        case "block_admin_merge_override":
                            // A JSON null becomes an Option holding null instead of throwing here,
                            // so it is reported later as ArgumentNullException. Any token other
                            // than true, false or null, for example the string "true", makes
                            // GetBoolean throw InvalidOperationException.
                            blockAdminMergeOverride = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "block_on_official_review_requests":
                            blockOnOfficialReviewRequests = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "block_on_outdated_branch":
                            blockOnOutdatedBranch = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "block_on_rejected_reviews":
                            blockOnRejectedReviews = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "dismiss_stale_approvals":
                            dismissStaleApprovals = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "enable_approvals_whitelist":
                            enableApprovalsWhitelist = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        // enable_force_push and enable_force_push_allowlist are separate keys, and
                        // the exact string match keeps the shorter one from capturing the longer.
                        case "enable_force_push":
                            enableForcePush = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "enable_force_push_allowlist":
                            enableForcePushAllowlist = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "enable_merge_whitelist":
                            enableMergeWhitelist = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "enable_push":
                            enablePush = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "enable_push_whitelist":
                            enablePushWhitelist = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "enable_status_check":
                            enableStatusCheck = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        // force_push_allowlist_deploy_keys is read as a single boolean, like
                        // push_whitelist_deploy_keys below. An array sent for this key makes
                        // GetBoolean throw instead of being deserialized as a list.
                        case "force_push_allowlist_deploy_keys":
                            forcePushAllowlistDeployKeys = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        // The force-push allowlist lists follow the same serializer path as the
                        // approvals lists, with the caller's options applied to the array and its
                        // strings.
                        case "force_push_allowlist_teams":
                            forcePushAllowlistTeams = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "force_push_allowlist_usernames":
                            forcePushAllowlistUsernames = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "ignore_stale_approvals":
                            ignoreStaleApprovals = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        // The merge whitelist keys are read like the other lists: null is captured
                        // here and rejected after the loop.
                        case "merge_whitelist_teams":
                            mergeWhitelistTeams = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "merge_whitelist_usernames":
                            mergeWhitelistUsernames = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // The integer keys use the same null-or-read shape as the bools, with
                        // GetInt64 in place of GetBoolean.
                        case "priority":
                            // GetInt64 accepts only integral numbers within long's range: 3 gives
                            // 3, but 3.5 or 9223372036854775808 throws FormatException. A quoted
                            // "3" throws InvalidOperationException because the reader does not
                            // consult number-handling options.
                            priority = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        // The two file-pattern keys are the only plain string fields in the body.
                        case "protected_file_patterns":
                            // GetString returns null for a JSON null, which is rejected after the
                            // loop, and throws InvalidOperationException for numbers, booleans or
                            // arrays, so the patterns must arrive as one JSON string.
                            protectedFilePatterns = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "push_whitelist_deploy_keys":
                            pushWhitelistDeployKeys = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        // The push whitelist lists, like the other lists, take whatever element
                        // converters the caller's options define for string.
                        case "push_whitelist_teams":
                            pushWhitelistTeams = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "push_whitelist_usernames":
                            pushWhitelistUsernames = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "require_signed_commits":
                            requireSignedCommits = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        // required_approvals is read exactly like priority.
                        case "required_approvals":
                            // Negative and zero counts are accepted as read. For example, 0 gives
                            // 0 and -1 gives -1, with no range check before the object is built.
                            requiredApprovals = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        // status_check_contexts is the last list key and is read the same way as
                        // the others.
                        case "status_check_contexts":
                            statusCheckContexts = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // unprotected_file_patterns mirrors protected_file_patterns, including the
                        // rule that a JSON null is only rejected after the loop.
                        case "unprotected_file_patterns":
                            unprotectedFilePatterns = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        // Unknown keys are ignored. The reader stays on their value, and for an
                        // object or array value the loop walks through its tokens, while the depth
                        // tests keep those tokens from being taken as fields or as the end.
                        default:
                            break;
                    }
                }
            }

            // These checks run only after the whole object has been read, so a type error in any
            // key throws during the loop first, and a null value is reported only here. The
            // exception is ArgumentNullException rather than JsonException, and its parameter name
            // is the local's name, for example approvalsWhitelistTeams, not the JSON key.
            if (approvalsWhitelistTeams.IsSet && approvalsWhitelistTeams.Value == null)
                throw new ArgumentNullException(nameof(approvalsWhitelistTeams), "Property is not nullable for class EditBranchProtectionOption.");

            // The checks run in this fixed order, so if several keys are null, the one that comes
            // first here is the one named in the exception.
            if (approvalsWhitelistUsername.IsSet && approvalsWhitelistUsername.Value == null)
                throw new ArgumentNullException(nameof(approvalsWhitelistUsername), "Property is not nullable for class EditBranchProtectionOption.");

            // Nullable value fields are checked the same way: {"block_admin_merge_override":null}
            // throws here even though the property type is bool?.
            if (blockAdminMergeOverride.IsSet && blockAdminMergeOverride.Value == null)
                throw new ArgumentNullException(nameof(blockAdminMergeOverride), "Property is not nullable for class EditBranchProtectionOption.");

            if (blockOnOfficialReviewRequests.IsSet && blockOnOfficialReviewRequests.Value == null)
                throw new ArgumentNullException(nameof(blockOnOfficialReviewRequests), "Property is not nullable for class EditBranchProtectionOption.");

            if (blockOnOutdatedBranch.IsSet && blockOnOutdatedBranch.Value == null)
                throw new ArgumentNullException(nameof(blockOnOutdatedBranch), "Property is not nullable for class EditBranchProtectionOption.");

            if (blockOnRejectedReviews.IsSet && blockOnRejectedReviews.Value == null)
                throw new ArgumentNullException(nameof(blockOnRejectedReviews), "Property is not nullable for class EditBranchProtectionOption.");

            if (dismissStaleApprovals.IsSet && dismissStaleApprovals.Value == null)
                throw new ArgumentNullException(nameof(dismissStaleApprovals), "Property is not nullable for class EditBranchProtectionOption.");

            if (enableApprovalsWhitelist.IsSet && enableApprovalsWhitelist.Value == null)
                throw new ArgumentNullException(nameof(enableApprovalsWhitelist), "Property is not nullable for class EditBranchProtectionOption.");

            // An absent key passes this test untouched. Only a key that was present with a null
            // value is rejected, so leaving enable_force_push out is accepted and sending it as
            // null is not.
            if (enableForcePush.IsSet && enableForcePush.Value == null)
                throw new ArgumentNullException(nameof(enableForcePush), "Property is not nullable for class EditBranchProtectionOption.");

            if (enableForcePushAllowlist.IsSet && enableForcePushAllowlist.Value == null)
                throw new ArgumentNullException(nameof(enableForcePushAllowlist), "Property is not nullable for class EditBranchProtectionOption.");

            if (enableMergeWhitelist.IsSet && enableMergeWhitelist.Value == null)
                throw new ArgumentNullException(nameof(enableMergeWhitelist), "Property is not nullable for class EditBranchProtectionOption.");

            if (enablePush.IsSet && enablePush.Value == null)
                throw new ArgumentNullException(nameof(enablePush), "Property is not nullable for class EditBranchProtectionOption.");

            if (enablePushWhitelist.IsSet && enablePushWhitelist.Value == null)
                throw new ArgumentNullException(nameof(enablePushWhitelist), "Property is not nullable for class EditBranchProtectionOption.");

            if (enableStatusCheck.IsSet && enableStatusCheck.Value == null)
                throw new ArgumentNullException(nameof(enableStatusCheck), "Property is not nullable for class EditBranchProtectionOption.");

            // force_push_allowlist_deploy_keys follows the same rule as the other bools: omitted
            // is fine, null throws.
            if (forcePushAllowlistDeployKeys.IsSet && forcePushAllowlistDeployKeys.Value == null)
                throw new ArgumentNullException(nameof(forcePushAllowlistDeployKeys), "Property is not nullable for class EditBranchProtectionOption.");

            if (forcePushAllowlistTeams.IsSet && forcePushAllowlistTeams.Value == null)
                throw new ArgumentNullException(nameof(forcePushAllowlistTeams), "Property is not nullable for class EditBranchProtectionOption.");

            if (forcePushAllowlistUsernames.IsSet && forcePushAllowlistUsernames.Value == null)
                throw new ArgumentNullException(nameof(forcePushAllowlistUsernames), "Property is not nullable for class EditBranchProtectionOption.");

            if (ignoreStaleApprovals.IsSet && ignoreStaleApprovals.Value == null)
                throw new ArgumentNullException(nameof(ignoreStaleApprovals), "Property is not nullable for class EditBranchProtectionOption.");

            if (mergeWhitelistTeams.IsSet && mergeWhitelistTeams.Value == null)
                throw new ArgumentNullException(nameof(mergeWhitelistTeams), "Property is not nullable for class EditBranchProtectionOption.");

            if (mergeWhitelistUsernames.IsSet && mergeWhitelistUsernames.Value == null)
                throw new ArgumentNullException(nameof(mergeWhitelistUsernames), "Property is not nullable for class EditBranchProtectionOption.");

            // A null priority is rejected here, so an object built by Read never holds a set
            // priority whose value is null.
            if (priority.IsSet && priority.Value == null)
                throw new ArgumentNullException(nameof(priority), "Property is not nullable for class EditBranchProtectionOption.");

            // For the string fields, an empty string "" is not null and passes; only a JSON null
            // is rejected.
            if (protectedFilePatterns.IsSet && protectedFilePatterns.Value == null)
                throw new ArgumentNullException(nameof(protectedFilePatterns), "Property is not nullable for class EditBranchProtectionOption.");

            if (pushWhitelistDeployKeys.IsSet && pushWhitelistDeployKeys.Value == null)
                throw new ArgumentNullException(nameof(pushWhitelistDeployKeys), "Property is not nullable for class EditBranchProtectionOption.");

            if (pushWhitelistTeams.IsSet && pushWhitelistTeams.Value == null)
                throw new ArgumentNullException(nameof(pushWhitelistTeams), "Property is not nullable for class EditBranchProtectionOption.");

            if (pushWhitelistUsernames.IsSet && pushWhitelistUsernames.Value == null)
                throw new ArgumentNullException(nameof(pushWhitelistUsernames), "Property is not nullable for class EditBranchProtectionOption.");

            if (requireSignedCommits.IsSet && requireSignedCommits.Value == null)
                throw new ArgumentNullException(nameof(requireSignedCommits), "Property is not nullable for class EditBranchProtectionOption.");

            // required_approvals null is rejected here, which keeps the later WriteNumber call
            // from meeting a set-but-null value for objects that came through Read.
            if (requiredApprovals.IsSet && requiredApprovals.Value == null)
                throw new ArgumentNullException(nameof(requiredApprovals), "Property is not nullable for class EditBranchProtectionOption.");

            if (statusCheckContexts.IsSet && statusCheckContexts.Value == null)
                throw new ArgumentNullException(nameof(statusCheckContexts), "Property is not nullable for class EditBranchProtectionOption.");

            // After this last check, every local is either untouched or holds a non-null value.
            if (unprotectedFilePatterns.IsSet && unprotectedFilePatterns.Value == null)
                throw new ArgumentNullException(nameof(unprotectedFilePatterns), "Property is not nullable for class EditBranchProtectionOption.");
        
            // The arguments are positional and must follow the constructor's parameter order
            // exactly. Untouched locals pass through in their default state, so fields missing
            // from the JSON stay distinguishable in the new instance.
            return new EditBranchProtectionOption(approvalsWhitelistTeams, approvalsWhitelistUsername, blockAdminMergeOverride, blockOnOfficialReviewRequests, blockOnOutdatedBranch, blockOnRejectedReviews, dismissStaleApprovals, enableApprovalsWhitelist, enableForcePush, enableForcePushAllowlist, enableMergeWhitelist, enablePush, enablePushWhitelist, enableStatusCheck, forcePushAllowlistDeployKeys, forcePushAllowlistTeams, forcePushAllowlistUsernames, ignoreStaleApprovals, mergeWhitelistTeams, mergeWhitelistUsernames, priority, protectedFilePatterns, pushWhitelistDeployKeys, pushWhitelistTeams, pushWhitelistUsernames, requireSignedCommits, requiredApprovals, statusCheckContexts, unprotectedFilePatterns);        
        }

        /// <summary>
        /// Serializes a <see cref="EditBranchProtectionOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editBranchProtectionOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, EditBranchProtectionOption editBranchProtectionOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // Unlike Read, Write produces only the object form, so an instance read from array
            // input is written back out as an object.
            writer.WriteStartObject();

            // WriteProperties writes only name/value pairs and no braces, which lets code that has
            // already opened an object emit these fields inside it.
            WriteProperties(writer, editBranchProtectionOption, jsonSerializerOptions);
            // The object is closed only after every set field has been written; an exception from
            // WriteProperties skips this call.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="EditBranchProtectionOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editBranchProtectionOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, EditBranchProtectionOption editBranchProtectionOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // The guards run before any field is written, so a set list or string holding null
            // throws before the first pair is emitted. Only reference-typed fields are guarded
            // here; the bool? and long? fields are handled at the point of writing.
            if (editBranchProtectionOption.ApprovalsWhitelistTeamsOption.IsSet && editBranchProtectionOption.ApprovalsWhitelistTeams == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.ApprovalsWhitelistTeams), "Property is required for class EditBranchProtectionOption.");

            if (editBranchProtectionOption.ApprovalsWhitelistUsernameOption.IsSet && editBranchProtectionOption.ApprovalsWhitelistUsername == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.ApprovalsWhitelistUsername), "Property is required for class EditBranchProtectionOption.");

            // The force-push allowlist lists get the same set-but-null guard as the approvals
            // lists.
            if (editBranchProtectionOption.ForcePushAllowlistTeamsOption.IsSet && editBranchProtectionOption.ForcePushAllowlistTeams == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.ForcePushAllowlistTeams), "Property is required for class EditBranchProtectionOption.");

            if (editBranchProtectionOption.ForcePushAllowlistUsernamesOption.IsSet && editBranchProtectionOption.ForcePushAllowlistUsernames == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.ForcePushAllowlistUsernames), "Property is required for class EditBranchProtectionOption.");

            if (editBranchProtectionOption.MergeWhitelistTeamsOption.IsSet && editBranchProtectionOption.MergeWhitelistTeams == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.MergeWhitelistTeams), "Property is required for class EditBranchProtectionOption.");

            if (editBranchProtectionOption.MergeWhitelistUsernamesOption.IsSet && editBranchProtectionOption.MergeWhitelistUsernames == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.MergeWhitelistUsernames), "Property is required for class EditBranchProtectionOption.");

            // ProtectedFilePatterns is guarded here, so the null test where it is written below
            // never finds null on this path.
            if (editBranchProtectionOption.ProtectedFilePatternsOption.IsSet && editBranchProtectionOption.ProtectedFilePatterns == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.ProtectedFilePatterns), "Property is required for class EditBranchProtectionOption.");

            if (editBranchProtectionOption.PushWhitelistTeamsOption.IsSet && editBranchProtectionOption.PushWhitelistTeams == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.PushWhitelistTeams), "Property is required for class EditBranchProtectionOption.");

            if (editBranchProtectionOption.PushWhitelistUsernamesOption.IsSet && editBranchProtectionOption.PushWhitelistUsernames == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.PushWhitelistUsernames), "Property is required for class EditBranchProtectionOption.");

            // The status check list is guarded like the other lists; an empty list is not null and
            // passes.
            if (editBranchProtectionOption.StatusCheckContextsOption.IsSet && editBranchProtectionOption.StatusCheckContexts == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.StatusCheckContexts), "Property is required for class EditBranchProtectionOption.");

            // This is the last guard. From here on, every set list or string field is known to be
            // non-null.
            if (editBranchProtectionOption.UnprotectedFilePatternsOption.IsSet && editBranchProtectionOption.UnprotectedFilePatterns == null)
                throw new ArgumentNullException(nameof(editBranchProtectionOption.UnprotectedFilePatterns), "Property is required for class EditBranchProtectionOption.");
        
            // Each field is written only when its Option is set. An unset field produces no key at
            // all rather than a JSON null, so omitted and present stay distinguishable in the
            // output.
            if (editBranchProtectionOption.ApprovalsWhitelistTeamsOption.IsSet)
            {
                // The property name is written first so that the serializer's array can follow as
                // its value.
                writer.WritePropertyName("approvals_whitelist_teams");
                // The list goes through JsonSerializer.Serialize with the caller's options, so any
                // string handling configured there applies; ["a","b"] comes out as
                // "approvals_whitelist_teams":["a","b"].
                JsonSerializer.Serialize(writer, editBranchProtectionOption.ApprovalsWhitelistTeams, jsonSerializerOptions);
            }                if (editBranchProtectionOption.ApprovalsWhitelistUsernameOption.IsSet)
            {
                // The singular key name is written exactly as Read expects it, so output read back
                // through this converter round-trips.
                writer.WritePropertyName("approvals_whitelist_username");
                JsonSerializer.Serialize(writer, editBranchProtectionOption.ApprovalsWhitelistUsername, jsonSerializerOptions);
            }                if (editBranchProtectionOption.BlockAdminMergeOverrideOption.IsSet)
                writer.WriteBoolean("block_admin_merge_override", editBranchProtectionOption.BlockAdminMergeOverrideOption.Value!.Value);

            // Value!.Value unwraps the Option and then the Nullable. If the Option is set but
            // holds null, Nullable<bool>.Value throws InvalidOperationException, because the bool?
            // fields get no guard above; the ! only suppresses the compiler's null warning.
            if (editBranchProtectionOption.BlockOnOfficialReviewRequestsOption.IsSet)
                writer.WriteBoolean("block_on_official_review_requests", editBranchProtectionOption.BlockOnOfficialReviewRequestsOption.Value!.Value);

            // Keys appear in the order of these blocks, which matches the case order in Read, so
            // block_on_outdated_branch always follows block_on_official_review_requests when both
            // are set.
            if (editBranchProtectionOption.BlockOnOutdatedBranchOption.IsSet)
                writer.WriteBoolean("block_on_outdated_branch", editBranchProtectionOption.BlockOnOutdatedBranchOption.Value!.Value);

            if (editBranchProtectionOption.BlockOnRejectedReviewsOption.IsSet)
                writer.WriteBoolean("block_on_rejected_reviews", editBranchProtectionOption.BlockOnRejectedReviewsOption.Value!.Value);

            if (editBranchProtectionOption.DismissStaleApprovalsOption.IsSet)
                writer.WriteBoolean("dismiss_stale_approvals", editBranchProtectionOption.DismissStaleApprovalsOption.Value!.Value);

            // A set false is written as "enable_approvals_whitelist":false. Only an unset Option
            // omits the key, so false and absent are not the same output.
            if (editBranchProtectionOption.EnableApprovalsWhitelistOption.IsSet)
                writer.WriteBoolean("enable_approvals_whitelist", editBranchProtectionOption.EnableApprovalsWhitelistOption.Value!.Value);

            if (editBranchProtectionOption.EnableForcePushOption.IsSet)
                writer.WriteBoolean("enable_force_push", editBranchProtectionOption.EnableForcePushOption.Value!.Value);

            // enable_force_push_allowlist is written independently of enable_force_push. Setting
            // only this one emits just this key.
            if (editBranchProtectionOption.EnableForcePushAllowlistOption.IsSet)
                writer.WriteBoolean("enable_force_push_allowlist", editBranchProtectionOption.EnableForcePushAllowlistOption.Value!.Value);

            if (editBranchProtectionOption.EnableMergeWhitelistOption.IsSet)
                writer.WriteBoolean("enable_merge_whitelist", editBranchProtectionOption.EnableMergeWhitelistOption.Value!.Value);

            if (editBranchProtectionOption.EnablePushOption.IsSet)
                writer.WriteBoolean("enable_push", editBranchProtectionOption.EnablePushOption.Value!.Value);

            if (editBranchProtectionOption.EnablePushWhitelistOption.IsSet)
                writer.WriteBoolean("enable_push_whitelist", editBranchProtectionOption.EnablePushWhitelistOption.Value!.Value);

            if (editBranchProtectionOption.EnableStatusCheckOption.IsSet)
                writer.WriteBoolean("enable_status_check", editBranchProtectionOption.EnableStatusCheckOption.Value!.Value);

            // The deploy-keys flag is written as a boolean, matching the GetBoolean read of the
            // same key.
            if (editBranchProtectionOption.ForcePushAllowlistDeployKeysOption.IsSet)
                writer.WriteBoolean("force_push_allowlist_deploy_keys", editBranchProtectionOption.ForcePushAllowlistDeployKeysOption.Value!.Value);

            // The force-push teams list is written the same way as the approvals lists, with the
            // name first and then the serialized array.
            if (editBranchProtectionOption.ForcePushAllowlistTeamsOption.IsSet)
            {
                writer.WritePropertyName("force_push_allowlist_teams");
                // An empty list is set and non-null, so it is written as
                // "force_push_allowlist_teams":[] rather than omitted.
                JsonSerializer.Serialize(writer, editBranchProtectionOption.ForcePushAllowlistTeams, jsonSerializerOptions);
            }                if (editBranchProtectionOption.ForcePushAllowlistUsernamesOption.IsSet)
            {
                writer.WritePropertyName("force_push_allowlist_usernames");
                JsonSerializer.Serialize(writer, editBranchProtectionOption.ForcePushAllowlistUsernames, jsonSerializerOptions);
            }                if (editBranchProtectionOption.IgnoreStaleApprovalsOption.IsSet)
                writer.WriteBoolean("ignore_stale_approvals", editBranchProtectionOption.IgnoreStaleApprovalsOption.Value!.Value);

            // The merge whitelist teams list follows the same set-then-serialize pattern.
            if (editBranchProtectionOption.MergeWhitelistTeamsOption.IsSet)
            {
                writer.WritePropertyName("merge_whitelist_teams");
                // The caller's options are passed through so that nested string serialization
                // matches the rest of the document.
                JsonSerializer.Serialize(writer, editBranchProtectionOption.MergeWhitelistTeams, jsonSerializerOptions);
            }                if (editBranchProtectionOption.MergeWhitelistUsernamesOption.IsSet)
            {
                writer.WritePropertyName("merge_whitelist_usernames");
                JsonSerializer.Serialize(writer, editBranchProtectionOption.MergeWhitelistUsernames, jsonSerializerOptions);
            }                if (editBranchProtectionOption.PriorityOption.IsSet)
                writer.WriteNumber("priority", editBranchProtectionOption.PriorityOption.Value!.Value);

            // Because of the guard above, reaching this point with a set Option means the value is
            // non-null. An empty string is therefore written as "protected_file_patterns":"".
            if (editBranchProtectionOption.ProtectedFilePatternsOption.IsSet)
                if (editBranchProtectionOption.ProtectedFilePatterns != null)
                    writer.WriteString("protected_file_patterns", editBranchProtectionOption.ProtectedFilePatterns);

            // push_whitelist_deploy_keys throws InvalidOperationException at .Value if its Option
            // is set but holds null, like the other bool fields.
            if (editBranchProtectionOption.PushWhitelistDeployKeysOption.IsSet)
                writer.WriteBoolean("push_whitelist_deploy_keys", editBranchProtectionOption.PushWhitelistDeployKeysOption.Value!.Value);

            // The push whitelist teams list is written only when set; an unset list leaves no key.
            if (editBranchProtectionOption.PushWhitelistTeamsOption.IsSet)
            {
                writer.WritePropertyName("push_whitelist_teams");
                // Serialization runs with the caller's options, as for every list key in this
                // method.
                JsonSerializer.Serialize(writer, editBranchProtectionOption.PushWhitelistTeams, jsonSerializerOptions);
            }                if (editBranchProtectionOption.PushWhitelistUsernamesOption.IsSet)
            {
                writer.WritePropertyName("push_whitelist_usernames");
                JsonSerializer.Serialize(writer, editBranchProtectionOption.PushWhitelistUsernames, jsonSerializerOptions);
            }                if (editBranchProtectionOption.RequireSignedCommitsOption.IsSet)
                writer.WriteBoolean("require_signed_commits", editBranchProtectionOption.RequireSignedCommitsOption.Value!.Value);

            // required_approvals goes out through WriteNumber as an integer, so 2 becomes
            // "required_approvals":2. A set Option holding null throws InvalidOperationException
            // at .Value, as with priority.
            if (editBranchProtectionOption.RequiredApprovalsOption.IsSet)
                writer.WriteNumber("required_approvals", editBranchProtectionOption.RequiredApprovalsOption.Value!.Value);

            // status_check_contexts is the last list written, just before
            // unprotected_file_patterns closes out the key order.
            if (editBranchProtectionOption.StatusCheckContextsOption.IsSet)
            {
                writer.WritePropertyName("status_check_contexts");
                // A list with one context, ["ci"], is written as "status_check_contexts":["ci"].
                JsonSerializer.Serialize(writer, editBranchProtectionOption.StatusCheckContexts, jsonSerializerOptions);
            }                if (editBranchProtectionOption.UnprotectedFilePatternsOption.IsSet)
                if (editBranchProtectionOption.UnprotectedFilePatterns != null)
                    writer.WriteString("unprotected_file_patterns", editBranchProtectionOption.UnprotectedFilePatterns);
        }
    }
}
