/*
 * Converts BranchProtection objects to and from JSON objects keyed by snake_case names, and keeps
 * track of which properties were present. Read walks the tokens of one object and stores each
 * recognized value in an Option local. It then rejects properties that arrived as JSON null and
 * passes every local to the BranchProtection constructor in a fixed positional order. Write opens
 * an object and hands off to WriteProperties, which first checks the list and string values and
 * then writes only the properties whose Option is set. The two static timestamp formats are shared
 * by all instances and shape output only, because Read parses dates through the serializer.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A BranchProtection JSON Converter
    /// </summary>
    public class BranchProtectionJsonConverter : JsonConverter<BranchProtection>
    {
        /// <summary>
        /// The format to use to serialize CreatedAt
        /// </summary>
        public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// The format to use to serialize UpdatedAt
        /// </summary>
        public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Deserializes json to <see cref="BranchProtection"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override BranchProtection Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the token that opened the value being converted. The loop uses it to find
            // the matching end token and to pick out property names that belong directly to this
            // object. For a root object this is 0: its own property names sit at depth 1, and
            // names inside nested values sit at depth 2 or deeper.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The reader must already be on the opening token when Read is called. A bare string,
            // number or literal fails here with JsonException before any token is consumed.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // Kept so the loop knows whether to stop on EndObject or EndArray. A closing token
            // ends the loop only if it matches this kind and sits at the starting depth, so the
            // closers of nested values are passed over.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local starts as default and is replaced only when its key is read, and the
            // IsSet checks after the loop rely on that difference. Lists and dates are read
            // through the serializer, strings through GetString, and booleans and integers
            // straight from the token.
            Option<List<string>?> approvalsWhitelistTeams = default;
            Option<List<string>?> approvalsWhitelistUsername = default;
            Option<bool?> blockAdminMergeOverride = default;
            Option<bool?> blockOnOfficialReviewRequests = default;
            Option<bool?> blockOnOutdatedBranch = default;
            Option<bool?> blockOnRejectedReviews = default;
            Option<string?> branchName = default;
            // Dates are held as nullable so they follow the same Option shape as the other
            // properties, but the value itself is parsed as a non-nullable DateTime.
            Option<DateTime?> createdAt = default;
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
            Option<long?> priority = default;
            Option<string?> protectedFilePatterns = default;
            Option<bool?> pushWhitelistDeployKeys = default;
            Option<List<string>?> pushWhitelistTeams = default;
            Option<List<string>?> pushWhitelistUsernames = default;
            Option<bool?> requireSignedCommits = default;
            Option<long?> requiredApprovals = default;
            Option<string?> ruleName = default;
            Option<List<string>?> statusCheckContexts = default;
            Option<string?> unprotectedFilePatterns = default;
            Option<DateTime?> updatedAt = default;

            // Each pass moves forward one token. The loop ends on the matching closing token, or
            // when Read returns false because the available input has run out.
            while (utf8JsonReader.Read())
            {
                // Example: for {"priority":1,"x":{"a":2}} with the outer object at depth 0, the
                // inner closing brace sits at depth 1 and is passed over. Only the outer closing
                // brace, at depth 0, breaks the loop.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Same stopping rule for an array opener: only the EndArray at the starting depth
                // ends the loop.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only names exactly one level below the opener count as keys of this object.
                // Values of unrecognized keys are not skipped explicitly. Later passes read their
                // inner tokens and ignore them, because any names inside them sit deeper than this
                // level.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    // GetString unescapes the name, so keys are matched after escape sequences are
                    // resolved. The string switch compares ordinally and is case-sensitive, so a
                    // key spelled Priority or PRIORITY matches no case.
                    string? localVarJsonPropertyName = utf8JsonReader.GetString();
                    // Moves from the name onto its value, so each case below starts on the value
                    // token. The scalar getters leave the reader on that token.
                    // JsonSerializer.Deserialize leaves it on the last token of the value. Either
                    // way, the next loop Read lands on whatever follows the value.
                    utf8JsonReader.Read();

                    // If a key appears more than once, each occurrence is read and the last one
                    // wins, because every case overwrites its local.
                    switch (localVarJsonPropertyName)
                    {
                        // Lists are deserialized with the caller's options. A JSON null yields a
                        // null list, which the checks after the loop reject. An empty array yields
                        // an empty list and is accepted. A number where a string element is
                        // expected makes the serializer throw JsonException.
                        case "approvals_whitelist_teams":
                            approvalsWhitelistTeams = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "approvals_whitelist_username":
                            approvalsWhitelistUsername = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // Booleans accept only true, false or null. Null is stored rather than
                        // thrown here, so the check after the loop can name the property. A quoted
                        // "true" or a number makes GetBoolean throw InvalidOperationException.
                        case "block_admin_merge_override":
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
                        // For a JSON null, GetString returns null despite the null-forgiving
                        // operator, and the check after the loop turns that into
                        // ArgumentNullException. A number, boolean or array token here makes
                        // GetString throw InvalidOperationException.
                        case "branch_name":
                            branchName = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        // Dates go through the serializer's DateTime handling under the given
                        // options, not through CreatedAtFormat, so changing the output format does
                        // not change what Read accepts. A JSON null makes the serializer throw
                        // JsonException, because DateTime is a value type.
                        case "created_at":
                            createdAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "dismiss_stale_approvals":
                            dismissStaleApprovals = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "enable_approvals_whitelist":
                            enableApprovalsWhitelist = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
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
                        case "force_push_allowlist_deploy_keys":
                            forcePushAllowlistDeployKeys = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "force_push_allowlist_teams":
                            forcePushAllowlistTeams = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "force_push_allowlist_usernames":
                            forcePushAllowlistUsernames = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "ignore_stale_approvals":
                            ignoreStaleApprovals = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "merge_whitelist_teams":
                            mergeWhitelistTeams = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "merge_whitelist_usernames":
                            mergeWhitelistUsernames = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // The value is read directly with GetInt64, so number-handling settings in
                        // the options play no part. An integer within long range is accepted. A
                        // value such as 1.5, or one past 9223372036854775807, throws
                        // FormatException, and a quoted number throws InvalidOperationException.
                        case "priority":
                            priority = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        // File patterns are a single string, not a list. An array here makes
                        // GetString throw InvalidOperationException.
                        case "protected_file_patterns":
                            protectedFilePatterns = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "push_whitelist_deploy_keys":
                            pushWhitelistDeployKeys = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "push_whitelist_teams":
                            pushWhitelistTeams = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "push_whitelist_usernames":
                            pushWhitelistUsernames = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "require_signed_commits":
                            requireSignedCommits = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        // Read the same way as priority: either an integer that fits in a long, or
                        // null, which is rejected after the loop.
                        case "required_approvals":
                            requiredApprovals = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "rule_name":
                            ruleName = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "status_check_contexts":
                            statusCheckContexts = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "unprotected_file_patterns":
                            unprotectedFilePatterns = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        // Parsed the same way as created_at. UpdatedAtFormat is not used when
                        // reading either.
                        case "updated_at":
                            updatedAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // Unrecognized keys leave every local untouched, so input that carries
                        // extra keys still reads without error.
                        default:
                            break;
                    }
                }
            }

            // A property that was present but null is rejected here, while an absent property
            // stays unset and passes. Each Option local gets such a check, including the booleans,
            // integers and dates. For example, {"enable_push":null} fails with
            // ArgumentNullException naming enablePush, not with JsonException.
            if (approvalsWhitelistTeams.IsSet && approvalsWhitelistTeams.Value == null)
                throw new ArgumentNullException(nameof(approvalsWhitelistTeams), "Property is not nullable for class BranchProtection.");

            if (approvalsWhitelistUsername.IsSet && approvalsWhitelistUsername.Value == null)
                throw new ArgumentNullException(nameof(approvalsWhitelistUsername), "Property is not nullable for class BranchProtection.");

            if (blockAdminMergeOverride.IsSet && blockAdminMergeOverride.Value == null)
                throw new ArgumentNullException(nameof(blockAdminMergeOverride), "Property is not nullable for class BranchProtection.");

            if (blockOnOfficialReviewRequests.IsSet && blockOnOfficialReviewRequests.Value == null)
                throw new ArgumentNullException(nameof(blockOnOfficialReviewRequests), "Property is not nullable for class BranchProtection.");

            if (blockOnOutdatedBranch.IsSet && blockOnOutdatedBranch.Value == null)
                throw new ArgumentNullException(nameof(blockOnOutdatedBranch), "Property is not nullable for class BranchProtection.");

            if (blockOnRejectedReviews.IsSet && blockOnRejectedReviews.Value == null)
                throw new ArgumentNullException(nameof(blockOnRejectedReviews), "Property is not nullable for class BranchProtection.");

            // For string properties this is the only place a JSON null is caught, because
            // GetString returns it without complaint.
            if (branchName.IsSet && branchName.Value == null)
                throw new ArgumentNullException(nameof(branchName), "Property is not nullable for class BranchProtection.");

            if (createdAt.IsSet && createdAt.Value == null)
                throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class BranchProtection.");

            if (dismissStaleApprovals.IsSet && dismissStaleApprovals.Value == null)
                throw new ArgumentNullException(nameof(dismissStaleApprovals), "Property is not nullable for class BranchProtection.");

            if (enableApprovalsWhitelist.IsSet && enableApprovalsWhitelist.Value == null)
                throw new ArgumentNullException(nameof(enableApprovalsWhitelist), "Property is not nullable for class BranchProtection.");

            if (enableForcePush.IsSet && enableForcePush.Value == null)
                throw new ArgumentNullException(nameof(enableForcePush), "Property is not nullable for class BranchProtection.");

            if (enableForcePushAllowlist.IsSet && enableForcePushAllowlist.Value == null)
                throw new ArgumentNullException(nameof(enableForcePushAllowlist), "Property is not nullable for class BranchProtection.");

            if (enableMergeWhitelist.IsSet && enableMergeWhitelist.Value == null)
                throw new ArgumentNullException(nameof(enableMergeWhitelist), "Property is not nullable for class BranchProtection.");

            if (enablePush.IsSet && enablePush.Value == null)
                throw new ArgumentNullException(nameof(enablePush), "Property is not nullable for class BranchProtection.");

            if (enablePushWhitelist.IsSet && enablePushWhitelist.Value == null)
                throw new ArgumentNullException(nameof(enablePushWhitelist), "Property is not nullable for class BranchProtection.");

            if (enableStatusCheck.IsSet && enableStatusCheck.Value == null)
                throw new ArgumentNullException(nameof(enableStatusCheck), "Property is not nullable for class BranchProtection.");

            if (forcePushAllowlistDeployKeys.IsSet && forcePushAllowlistDeployKeys.Value == null)
                throw new ArgumentNullException(nameof(forcePushAllowlistDeployKeys), "Property is not nullable for class BranchProtection.");

            // An empty array passes this check. Only an explicit JSON null for the list fails.
            if (forcePushAllowlistTeams.IsSet && forcePushAllowlistTeams.Value == null)
                throw new ArgumentNullException(nameof(forcePushAllowlistTeams), "Property is not nullable for class BranchProtection.");

            if (forcePushAllowlistUsernames.IsSet && forcePushAllowlistUsernames.Value == null)
                throw new ArgumentNullException(nameof(forcePushAllowlistUsernames), "Property is not nullable for class BranchProtection.");

            if (ignoreStaleApprovals.IsSet && ignoreStaleApprovals.Value == null)
                throw new ArgumentNullException(nameof(ignoreStaleApprovals), "Property is not nullable for class BranchProtection.");

            if (mergeWhitelistTeams.IsSet && mergeWhitelistTeams.Value == null)
                throw new ArgumentNullException(nameof(mergeWhitelistTeams), "Property is not nullable for class BranchProtection.");

            if (mergeWhitelistUsernames.IsSet && mergeWhitelistUsernames.Value == null)
                throw new ArgumentNullException(nameof(mergeWhitelistUsernames), "Property is not nullable for class BranchProtection.");

            // For integers and booleans, a null can only come from the explicit JsonTokenType.Null
            // branch in the loop.
            if (priority.IsSet && priority.Value == null)
                throw new ArgumentNullException(nameof(priority), "Property is not nullable for class BranchProtection.");

            if (protectedFilePatterns.IsSet && protectedFilePatterns.Value == null)
                throw new ArgumentNullException(nameof(protectedFilePatterns), "Property is not nullable for class BranchProtection.");

            if (pushWhitelistDeployKeys.IsSet && pushWhitelistDeployKeys.Value == null)
                throw new ArgumentNullException(nameof(pushWhitelistDeployKeys), "Property is not nullable for class BranchProtection.");

            if (pushWhitelistTeams.IsSet && pushWhitelistTeams.Value == null)
                throw new ArgumentNullException(nameof(pushWhitelistTeams), "Property is not nullable for class BranchProtection.");

            if (pushWhitelistUsernames.IsSet && pushWhitelistUsernames.Value == null)
                throw new ArgumentNullException(nameof(pushWhitelistUsernames), "Property is not nullable for class BranchProtection.");

            if (requireSignedCommits.IsSet && requireSignedCommits.Value == null)
                throw new ArgumentNullException(nameof(requireSignedCommits), "Property is not nullable for class BranchProtection.");

            if (requiredApprovals.IsSet && requiredApprovals.Value == null)
                throw new ArgumentNullException(nameof(requiredApprovals), "Property is not nullable for class BranchProtection.");

            if (ruleName.IsSet && ruleName.Value == null)
                throw new ArgumentNullException(nameof(ruleName), "Property is not nullable for class BranchProtection.");

            if (statusCheckContexts.IsSet && statusCheckContexts.Value == null)
                throw new ArgumentNullException(nameof(statusCheckContexts), "Property is not nullable for class BranchProtection.");

            if (unprotectedFilePatterns.IsSet && unprotectedFilePatterns.Value == null)
                throw new ArgumentNullException(nameof(unprotectedFilePatterns), "Property is not nullable for class BranchProtection.");

            if (updatedAt.IsSet && updatedAt.Value == null)
                throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class BranchProtection.");

            // The arguments are positional and must stay in the order the constructor declares
            // them. Many neighbouring parameters share a type, such as the run of Option<bool?>
            // values, so a swapped pair would still compile and would silently exchange values.
            // Unset Options are passed as they are.
            return new BranchProtection(approvalsWhitelistTeams, approvalsWhitelistUsername, blockAdminMergeOverride, blockOnOfficialReviewRequests, blockOnOutdatedBranch, blockOnRejectedReviews, branchName, createdAt, dismissStaleApprovals, enableApprovalsWhitelist, enableForcePush, enableForcePushAllowlist, enableMergeWhitelist, enablePush, enablePushWhitelist, enableStatusCheck, forcePushAllowlistDeployKeys, forcePushAllowlistTeams, forcePushAllowlistUsernames, ignoreStaleApprovals, mergeWhitelistTeams, mergeWhitelistUsernames, priority, protectedFilePatterns, pushWhitelistDeployKeys, pushWhitelistTeams, pushWhitelistUsernames, requireSignedCommits, requiredApprovals, ruleName, statusCheckContexts, unprotectedFilePatterns, updatedAt);
        }

        /// <summary>
        /// Serializes a <see cref="BranchProtection"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="branchProtection"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, BranchProtection branchProtection, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write owns the enclosing braces and WriteProperties writes only the members, so
            // WriteProperties can also be called from code that has already opened an object on
            // the writer.
            writer.WriteStartObject();

            // If WriteProperties throws, the opening brace is already on the writer and the object
            // is left unclosed.
            WriteProperties(writer, branchProtection, jsonSerializerOptions);
            // Runs only after every set property has been written, closing the object opened
            // above.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="BranchProtection"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="branchProtection"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, BranchProtection branchProtection, JsonSerializerOptions jsonSerializerOptions)
        {
            // All list and string checks run before any member is written, so a present-but-null
            // list or string fails with nothing emitted beyond the opening brace. The parameter
            // name comes from nameof on a member access, so it reads ApprovalsWhitelistTeams.
            // Value-typed Options are not checked here; they are unwrapped later.
            if (branchProtection.ApprovalsWhitelistTeamsOption.IsSet && branchProtection.ApprovalsWhitelistTeams == null)
                throw new ArgumentNullException(nameof(branchProtection.ApprovalsWhitelistTeams), "Property is required for class BranchProtection.");

            if (branchProtection.ApprovalsWhitelistUsernameOption.IsSet && branchProtection.ApprovalsWhitelistUsername == null)
                throw new ArgumentNullException(nameof(branchProtection.ApprovalsWhitelistUsername), "Property is required for class BranchProtection.");

            // A set Option holding null is the only case that fails. An unset Option is skipped
            // both here and when writing.
            if (branchProtection.BranchNameOption.IsSet && branchProtection.BranchName == null)
                throw new ArgumentNullException(nameof(branchProtection.BranchName), "Property is required for class BranchProtection.");

            if (branchProtection.ForcePushAllowlistTeamsOption.IsSet && branchProtection.ForcePushAllowlistTeams == null)
                throw new ArgumentNullException(nameof(branchProtection.ForcePushAllowlistTeams), "Property is required for class BranchProtection.");

            if (branchProtection.ForcePushAllowlistUsernamesOption.IsSet && branchProtection.ForcePushAllowlistUsernames == null)
                throw new ArgumentNullException(nameof(branchProtection.ForcePushAllowlistUsernames), "Property is required for class BranchProtection.");

            if (branchProtection.MergeWhitelistTeamsOption.IsSet && branchProtection.MergeWhitelistTeams == null)
                throw new ArgumentNullException(nameof(branchProtection.MergeWhitelistTeams), "Property is required for class BranchProtection.");

            if (branchProtection.MergeWhitelistUsernamesOption.IsSet && branchProtection.MergeWhitelistUsernames == null)
                throw new ArgumentNullException(nameof(branchProtection.MergeWhitelistUsernames), "Property is required for class BranchProtection.");

            // The file pattern strings get the same check as the lists, since WriteString would
            // otherwise write a JSON null for them.
            if (branchProtection.ProtectedFilePatternsOption.IsSet && branchProtection.ProtectedFilePatterns == null)
                throw new ArgumentNullException(nameof(branchProtection.ProtectedFilePatterns), "Property is required for class BranchProtection.");

            if (branchProtection.PushWhitelistTeamsOption.IsSet && branchProtection.PushWhitelistTeams == null)
                throw new ArgumentNullException(nameof(branchProtection.PushWhitelistTeams), "Property is required for class BranchProtection.");

            if (branchProtection.PushWhitelistUsernamesOption.IsSet && branchProtection.PushWhitelistUsernames == null)
                throw new ArgumentNullException(nameof(branchProtection.PushWhitelistUsernames), "Property is required for class BranchProtection.");

            if (branchProtection.RuleNameOption.IsSet && branchProtection.RuleName == null)
                throw new ArgumentNullException(nameof(branchProtection.RuleName), "Property is required for class BranchProtection.");

            if (branchProtection.StatusCheckContextsOption.IsSet && branchProtection.StatusCheckContexts == null)
                throw new ArgumentNullException(nameof(branchProtection.StatusCheckContexts), "Property is required for class BranchProtection.");

            if (branchProtection.UnprotectedFilePatternsOption.IsSet && branchProtection.UnprotectedFilePatterns == null)
                throw new ArgumentNullException(nameof(branchProtection.UnprotectedFilePatterns), "Property is required for class BranchProtection.");

            // Keys are written in alphabetical order of their JSON names. Read accepts keys in any
            // order, so the order matters only to consumers that compare raw text.
            if (branchProtection.ApprovalsWhitelistTeamsOption.IsSet)
            {
                writer.WritePropertyName("approvals_whitelist_teams");
                // The list is serialized with the caller's options. The key is a literal, so a
                // naming policy in those options does not rename it.
                JsonSerializer.Serialize(writer, branchProtection.ApprovalsWhitelistTeams, jsonSerializerOptions);
            }
            if (branchProtection.ApprovalsWhitelistUsernameOption.IsSet)
            {
                writer.WritePropertyName("approvals_whitelist_username");
                JsonSerializer.Serialize(writer, branchProtection.ApprovalsWhitelistUsername, jsonSerializerOptions);
            }
            // Value-typed Options are unwrapped with !.Value. A set Option holding null was not
            // checked above, so it throws InvalidOperationException here, after earlier members
            // have already been written.
            if (branchProtection.BlockAdminMergeOverrideOption.IsSet)
                writer.WriteBoolean("block_admin_merge_override", branchProtection.BlockAdminMergeOverrideOption.Value!.Value);

            if (branchProtection.BlockOnOfficialReviewRequestsOption.IsSet)
                writer.WriteBoolean("block_on_official_review_requests", branchProtection.BlockOnOfficialReviewRequestsOption.Value!.Value);

            if (branchProtection.BlockOnOutdatedBranchOption.IsSet)
                writer.WriteBoolean("block_on_outdated_branch", branchProtection.BlockOnOutdatedBranchOption.Value!.Value);

            if (branchProtection.BlockOnRejectedReviewsOption.IsSet)
                writer.WriteBoolean("block_on_rejected_reviews", branchProtection.BlockOnRejectedReviewsOption.Value!.Value);

            // Null was ruled out above for a set BranchName, so this always writes a JSON string
            // with the writer's escaping.
            if (branchProtection.BranchNameOption.IsSet)
                writer.WriteString("branch_name", branchProtection.BranchName);

            // Timestamps are written with the static CreatedAtFormat, which is shared by every
            // converter instance and thread. With the default format, the fraction has seven
            // digits and K follows the DateTime's Kind. A UTC value ends in "Z", a local value
            // ends in an offset such as "+02:00", and an unspecified value has no suffix. ToString
            // uses the invariant culture, so the digits follow the Gregorian calendar.
            if (branchProtection.CreatedAtOption.IsSet)
                writer.WriteString("created_at", branchProtection.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            // Booleans are written as JSON true or false, the only boolean forms Read accepts
            // besides null.
            if (branchProtection.DismissStaleApprovalsOption.IsSet)
                writer.WriteBoolean("dismiss_stale_approvals", branchProtection.DismissStaleApprovalsOption.Value!.Value);

            if (branchProtection.EnableApprovalsWhitelistOption.IsSet)
                writer.WriteBoolean("enable_approvals_whitelist", branchProtection.EnableApprovalsWhitelistOption.Value!.Value);

            if (branchProtection.EnableForcePushOption.IsSet)
                writer.WriteBoolean("enable_force_push", branchProtection.EnableForcePushOption.Value!.Value);

            // Kept separate from enable_force_push; each flag is written only when its own Option
            // is set.
            if (branchProtection.EnableForcePushAllowlistOption.IsSet)
                writer.WriteBoolean("enable_force_push_allowlist", branchProtection.EnableForcePushAllowlistOption.Value!.Value);

            if (branchProtection.EnableMergeWhitelistOption.IsSet)
                writer.WriteBoolean("enable_merge_whitelist", branchProtection.EnableMergeWhitelistOption.Value!.Value);

            if (branchProtection.EnablePushOption.IsSet)
                writer.WriteBoolean("enable_push", branchProtection.EnablePushOption.Value!.Value);

            if (branchProtection.EnablePushWhitelistOption.IsSet)
                writer.WriteBoolean("enable_push_whitelist", branchProtection.EnablePushWhitelistOption.Value!.Value);

            if (branchProtection.EnableStatusCheckOption.IsSet)
                writer.WriteBoolean("enable_status_check", branchProtection.EnableStatusCheckOption.Value!.Value);

            // A boolean flag is written between the allowlist lists because the keys follow
            // alphabetical order, not grouping by type.
            if (branchProtection.ForcePushAllowlistDeployKeysOption.IsSet)
                writer.WriteBoolean("force_push_allowlist_deploy_keys", branchProtection.ForcePushAllowlistDeployKeysOption.Value!.Value);

            if (branchProtection.ForcePushAllowlistTeamsOption.IsSet)
            {
                writer.WritePropertyName("force_push_allowlist_teams");
                JsonSerializer.Serialize(writer, branchProtection.ForcePushAllowlistTeams, jsonSerializerOptions);
            }
            if (branchProtection.ForcePushAllowlistUsernamesOption.IsSet)
            {
                writer.WritePropertyName("force_push_allowlist_usernames");
                JsonSerializer.Serialize(writer, branchProtection.ForcePushAllowlistUsernames, jsonSerializerOptions);
            }
            // Unset flags are omitted entirely rather than written as false, so a round trip
            // through Read keeps them unset.
            if (branchProtection.IgnoreStaleApprovalsOption.IsSet)
                writer.WriteBoolean("ignore_stale_approvals", branchProtection.IgnoreStaleApprovalsOption.Value!.Value);

            if (branchProtection.MergeWhitelistTeamsOption.IsSet)
            {
                writer.WritePropertyName("merge_whitelist_teams");
                JsonSerializer.Serialize(writer, branchProtection.MergeWhitelistTeams, jsonSerializerOptions);
            }
            if (branchProtection.MergeWhitelistUsernamesOption.IsSet)
            {
                writer.WritePropertyName("merge_whitelist_usernames");
                JsonSerializer.Serialize(writer, branchProtection.MergeWhitelistUsernames, jsonSerializerOptions);
            }
            // Written as a JSON integer from a long, so it reads back through GetInt64 in Read
            // without loss.
            if (branchProtection.PriorityOption.IsSet)
                writer.WriteNumber("priority", branchProtection.PriorityOption.Value!.Value);

            // Written as one string, matching how Read takes it with GetString.
            if (branchProtection.ProtectedFilePatternsOption.IsSet)
                writer.WriteString("protected_file_patterns", branchProtection.ProtectedFilePatterns);

            if (branchProtection.PushWhitelistDeployKeysOption.IsSet)
                writer.WriteBoolean("push_whitelist_deploy_keys", branchProtection.PushWhitelistDeployKeysOption.Value!.Value);

            // Each list is written only if its Option is set, so an unset list produces no key
            // while an empty one produces [].
            if (branchProtection.PushWhitelistTeamsOption.IsSet)
            {
                writer.WritePropertyName("push_whitelist_teams");
                JsonSerializer.Serialize(writer, branchProtection.PushWhitelistTeams, jsonSerializerOptions);
            }
            if (branchProtection.PushWhitelistUsernamesOption.IsSet)
            {
                writer.WritePropertyName("push_whitelist_usernames");
                JsonSerializer.Serialize(writer, branchProtection.PushWhitelistUsernames, jsonSerializerOptions);
            }
            // require_signed_commits comes before required_approvals because an underscore sorts
            // before the letter d.
            if (branchProtection.RequireSignedCommitsOption.IsSet)
                writer.WriteBoolean("require_signed_commits", branchProtection.RequireSignedCommitsOption.Value!.Value);

            // Written the same way as priority, as a plain JSON integer.
            if (branchProtection.RequiredApprovalsOption.IsSet)
                writer.WriteNumber("required_approvals", branchProtection.RequiredApprovalsOption.Value!.Value);

            // Null was ruled out above for a set RuleName, so the value is always a JSON string.
            if (branchProtection.RuleNameOption.IsSet)
                writer.WriteString("rule_name", branchProtection.RuleName);

            // An empty list is written as [] and reads back as an empty list, not as an absent
            // property.
            if (branchProtection.StatusCheckContextsOption.IsSet)
            {
                writer.WritePropertyName("status_check_contexts");
                JsonSerializer.Serialize(writer, branchProtection.StatusCheckContexts, jsonSerializerOptions);
            }
            // Same checks and form as protected_file_patterns: a single string that was confirmed
            // non-null above.
            if (branchProtection.UnprotectedFilePatternsOption.IsSet)
                writer.WriteString("unprotected_file_patterns", branchProtection.UnprotectedFilePatterns);

            // Written with UpdatedAtFormat, which can be set separately from CreatedAtFormat; both
            // are static and shared by every converter instance and thread. Read uses neither
            // format, so if this JSON is to be read back by this converter, a custom format must
            // still produce text that the serializer's DateTime parsing accepts.
            if (branchProtection.UpdatedAtOption.IsSet)
                writer.WriteString("updated_at", branchProtection.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
