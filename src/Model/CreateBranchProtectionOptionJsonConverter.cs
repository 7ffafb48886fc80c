/*
 * Converts CreateBranchProtectionOption to and from JSON with System.Text.Json, mapping each
 * snake_case key to one of thirty-one Option-wrapped values. Read walks the tokens of one object,
 * fills a local Option for each recognised key, rejects any key given as JSON null, and passes
 * every local to the model's constructor. Write opens an object and hands the body to
 * WriteProperties, which rejects set-but-null list and string values and then writes only the set
 * properties. The key strings in Read's switch and in WriteProperties must stay identical for JSON
 * written here to read back the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="CreateBranchProtectionOption" />
    /// </summary>
    public class CreateBranchProtectionOptionJsonConverter : JsonConverter<CreateBranchProtectionOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="CreateBranchProtectionOption"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override CreateBranchProtectionOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The depth of the opening token is the reference point. The closing token at this
            // same depth ends the loop, and only property names exactly one level deeper belong to
            // this object.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The converter must be entered on the value's first token. A bare string, number,
            // boolean or null is rejected with JsonException before any reading.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // Remembered so the loop knows whether a closing brace or a closing bracket ends the
            // value.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local starts at its default and is replaced only when its key is found.
            // Afterwards IsSet tells an absent key apart from one that was present, even if the
            // present value was JSON null.
            Option<List<string>?> approvalsWhitelistTeams = default;
            Option<List<string>?> approvalsWhitelistUsername = default;
            Option<bool?> blockAdminMergeOverride = default;
            Option<bool?> blockOnOfficialReviewRequests = default;
            Option<bool?> blockOnOutdatedBranch = default;
            Option<bool?> blockOnRejectedReviews = default;
            Option<string?> branchName = default;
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

            // Tokens are consumed until the closing token of the starting value. On return the
            // reader sits on that closing token, which is where the serializer expects a converter
            // to leave it.
            while (utf8JsonReader.Read())
            {
                // The depth test matters because a nested object's closing brace has a greater
                // depth and must not end the loop early.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Same rule for a value that started with a bracket.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Names inside nested values have a greater depth and fall through this test. For
                // example, in {"x":{"rule_name":"a"}} the inner rule_name is one level too deep,
                // so it does not set ruleName and the loop simply keeps reading.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    // The name is captured before the next Read moves off the property-name token,
                    // because GetString reads whatever token is current.
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves the reader onto the property's value, and every case below reads from
                    // this current token.
                    utf8JsonReader.Read();

                    // Keys match exactly and case-sensitively. A key that appears twice is handled
                    // twice, and the later value replaces the earlier one.
                    switch (propertyName)
                    {
                        // Lists go to JsonSerializer with the caller's options. It reads the whole
                        // array and leaves the reader on its closing bracket, so the loop's next
                        // Read moves past it. A JSON null yields a null list, which the checks
                        // after the loop reject.
                        case "approvals_whitelist_teams":
                            approvalsWhitelistTeams = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // This key is the singular approvals_whitelist_username, unlike the plural
                        // usernames keys elsewhere. Write uses the same singular spelling, so the
                        // two places must change together.
                        case "approvals_whitelist_username":
                            approvalsWhitelistUsername = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "block_admin_merge_override":
                            // A JSON null becomes an empty bool?, so the key still counts as
                            // present. Any token other than true, false or null makes GetBoolean
                            // throw InvalidOperationException.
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
                        case "branch_name":
                            // GetString returns null for a JSON null token, so the null-forgiving
                            // operator only silences the compiler. A null branch_name still
                            // reaches the non-null check after the loop. A number or boolean here
                            // makes GetString throw InvalidOperationException.
                            branchName = new Option<string?>(utf8JsonReader.GetString()!);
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
                            // This deploy-keys entry is a single boolean, not a list, even though
                            // the keys around it hold lists.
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
                        case "priority":
                            // Numbers are read as 64-bit integers. For example, 10 gives an Option
                            // holding 10. A value such as 1.5, one in exponent form, or one beyond
                            // the long range makes GetInt64 throw FormatException.
                            priority = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "protected_file_patterns":
                            // The file patterns arrive as one string, not a list. The converter
                            // stores the string as read and does not split or inspect it.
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
                        case "required_approvals":
                            // required_approvals follows the same long rule as priority. No range
                            // check is made here, so a value such as -1 is stored as read.
                            requiredApprovals = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "rule_name":
                            // rule_name is read like branch_name: a JSON null is recorded as
                            // present-but-null and rejected after the loop.
                            ruleName = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "status_check_contexts":
                            statusCheckContexts = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "unprotected_file_patterns":
                            unprotectedFilePatterns = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        // Unrecognised keys are ignored. For a scalar value, the next Read just
                        // moves on. For an object or array value, its inner tokens are passed over
                        // by the depth tests above.
                        default:
                            break;
                    }
                }
            }

            // The null checks run only after the whole object has been read. A JSON null on any
            // known key throws ArgumentNullException, not JsonException, naming the local
            // variable. For example, {"priority":null} fails with the name priority, while {}
            // passes every check and leaves all values unset.
            if (approvalsWhitelistTeams.IsSet && approvalsWhitelistTeams.Value == null)
                throw new ArgumentNullException(nameof(approvalsWhitelistTeams), "Property is not nullable for class CreateBranchProtectionOption.");

            if (approvalsWhitelistUsername.IsSet && approvalsWhitelistUsername.Value == null)
                throw new ArgumentNullException(nameof(approvalsWhitelistUsername), "Property is not nullable for class CreateBranchProtectionOption.");

            // For the bool? and long? locals, the test is HasValue on the wrapped nullable rather
            // than a null comparison, but the rule is the same.
            if (blockAdminMergeOverride.IsSet && !blockAdminMergeOverride.Value.HasValue)
                throw new ArgumentNullException(nameof(blockAdminMergeOverride), "Property is not nullable for class CreateBranchProtectionOption.");

            if (blockOnOfficialReviewRequests.IsSet && !blockOnOfficialReviewRequests.Value.HasValue)
                throw new ArgumentNullException(nameof(blockOnOfficialReviewRequests), "Property is not nullable for class CreateBranchProtectionOption.");

            if (blockOnOutdatedBranch.IsSet && !blockOnOutdatedBranch.Value.HasValue)
                throw new ArgumentNullException(nameof(blockOnOutdatedBranch), "Property is not nullable for class CreateBranchProtectionOption.");

            if (blockOnRejectedReviews.IsSet && !blockOnRejectedReviews.Value.HasValue)
                throw new ArgumentNullException(nameof(blockOnRejectedReviews), "Property is not nullable for class CreateBranchProtectionOption.");

            // The string locals are checked by reference, since only a JSON null token can leave
            // them null after GetString.
            if (branchName.IsSet && branchName.Value == null)
                throw new ArgumentNullException(nameof(branchName), "Property is not nullable for class CreateBranchProtectionOption.");

            if (dismissStaleApprovals.IsSet && !dismissStaleApprovals.Value.HasValue)
                throw new ArgumentNullException(nameof(dismissStaleApprovals), "Property is not nullable for class CreateBranchProtectionOption.");

            if (enableApprovalsWhitelist.IsSet && !enableApprovalsWhitelist.Value.HasValue)
                throw new ArgumentNullException(nameof(enableApprovalsWhitelist), "Property is not nullable for class CreateBranchProtectionOption.");

            if (enableForcePush.IsSet && !enableForcePush.Value.HasValue)
                throw new ArgumentNullException(nameof(enableForcePush), "Property is not nullable for class CreateBranchProtectionOption.");

            if (enableForcePushAllowlist.IsSet && !enableForcePushAllowlist.Value.HasValue)
                throw new ArgumentNullException(nameof(enableForcePushAllowlist), "Property is not nullable for class CreateBranchProtectionOption.");

            if (enableMergeWhitelist.IsSet && !enableMergeWhitelist.Value.HasValue)
                throw new ArgumentNullException(nameof(enableMergeWhitelist), "Property is not nullable for class CreateBranchProtectionOption.");

            if (enablePush.IsSet && !enablePush.Value.HasValue)
                throw new ArgumentNullException(nameof(enablePush), "Property is not nullable for class CreateBranchProtectionOption.");

            if (enablePushWhitelist.IsSet && !enablePushWhitelist.Value.HasValue)
                throw new ArgumentNullException(nameof(enablePushWhitelist), "Property is not nullable for class CreateBranchProtectionOption.");

            if (enableStatusCheck.IsSet && !enableStatusCheck.Value.HasValue)
                throw new ArgumentNullException(nameof(enableStatusCheck), "Property is not nullable for class CreateBranchProtectionOption.");

            if (forcePushAllowlistDeployKeys.IsSet && !forcePushAllowlistDeployKeys.Value.HasValue)
                throw new ArgumentNullException(nameof(forcePushAllowlistDeployKeys), "Property is not nullable for class CreateBranchProtectionOption.");

            if (forcePushAllowlistTeams.IsSet && forcePushAllowlistTeams.Value == null)
                throw new ArgumentNullException(nameof(forcePushAllowlistTeams), "Property is not nullable for class CreateBranchProtectionOption.");

            if (forcePushAllowlistUsernames.IsSet && forcePushAllowlistUsernames.Value == null)
                throw new ArgumentNullException(nameof(forcePushAllowlistUsernames), "Property is not nullable for class CreateBranchProtectionOption.");

            if (ignoreStaleApprovals.IsSet && !ignoreStaleApprovals.Value.HasValue)
                throw new ArgumentNullException(nameof(ignoreStaleApprovals), "Property is not nullable for class CreateBranchProtectionOption.");

            if (mergeWhitelistTeams.IsSet && mergeWhitelistTeams.Value == null)
                throw new ArgumentNullException(nameof(mergeWhitelistTeams), "Property is not nullable for class CreateBranchProtectionOption.");

            if (mergeWhitelistUsernames.IsSet && mergeWhitelistUsernames.Value == null)
                throw new ArgumentNullException(nameof(mergeWhitelistUsernames), "Property is not nullable for class CreateBranchProtectionOption.");

            // An empty priority fails here, while a present 0 has a value and passes.
            if (priority.IsSet && !priority.Value.HasValue)
                throw new ArgumentNullException(nameof(priority), "Property is not nullable for class CreateBranchProtectionOption.");

            if (protectedFilePatterns.IsSet && protectedFilePatterns.Value == null)
                throw new ArgumentNullException(nameof(protectedFilePatterns), "Property is not nullable for class CreateBranchProtectionOption.");

            if (pushWhitelistDeployKeys.IsSet && !pushWhitelistDeployKeys.Value.HasValue)
                throw new ArgumentNullException(nameof(pushWhitelistDeployKeys), "Property is not nullable for class CreateBranchProtectionOption.");

            if (pushWhitelistTeams.IsSet && pushWhitelistTeams.Value == null)
                throw new ArgumentNullException(nameof(pushWhitelistTeams), "Property is not nullable for class CreateBranchProtectionOption.");

            if (pushWhitelistUsernames.IsSet && pushWhitelistUsernames.Value == null)
                throw new ArgumentNullException(nameof(pushWhitelistUsernames), "Property is not nullable for class CreateBranchProtectionOption.");

            if (requireSignedCommits.IsSet && !requireSignedCommits.Value.HasValue)
                throw new ArgumentNullException(nameof(requireSignedCommits), "Property is not nullable for class CreateBranchProtectionOption.");

            if (requiredApprovals.IsSet && !requiredApprovals.Value.HasValue)
                throw new ArgumentNullException(nameof(requiredApprovals), "Property is not nullable for class CreateBranchProtectionOption.");

            if (ruleName.IsSet && ruleName.Value == null)
                throw new ArgumentNullException(nameof(ruleName), "Property is not nullable for class CreateBranchProtectionOption.");

            if (statusCheckContexts.IsSet && statusCheckContexts.Value == null)
                throw new ArgumentNullException(nameof(statusCheckContexts), "Property is not nullable for class CreateBranchProtectionOption.");

            if (unprotectedFilePatterns.IsSet && unprotectedFilePatterns.Value == null)
                throw new ArgumentNullException(nameof(unprotectedFilePatterns), "Property is not nullable for class CreateBranchProtectionOption.");

            // All thirty-one Options, set or not, go to the constructor by position. This order
            // must follow the constructor's parameter list, because swapping two Option<bool?>
            // arguments would still compile but fill the wrong properties.
            return new CreateBranchProtectionOption(approvalsWhitelistTeams, approvalsWhitelistUsername, blockAdminMergeOverride, blockOnOfficialReviewRequests, blockOnOutdatedBranch, blockOnRejectedReviews, branchName, dismissStaleApprovals, enableApprovalsWhitelist, enableForcePush, enableForcePushAllowlist, enableMergeWhitelist, enablePush, enablePushWhitelist, enableStatusCheck, forcePushAllowlistDeployKeys, forcePushAllowlistTeams, forcePushAllowlistUsernames, ignoreStaleApprovals, mergeWhitelistTeams, mergeWhitelistUsernames, priority, protectedFilePatterns, pushWhitelistDeployKeys, pushWhitelistTeams, pushWhitelistUsernames, requireSignedCommits, requiredApprovals, ruleName, statusCheckContexts, unprotectedFilePatterns);
        }

        /// <summary>
        /// Serializes a <see cref="CreateBranchProtectionOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createBranchProtectionOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, CreateBranchProtectionOption createBranchProtectionOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write produces one complete JSON object. It opens the brace, delegates the body, and
            // closes the brace, so every property lands inside a single object.
            writer.WriteStartObject();

            // If WriteProperties throws, the opening brace is already written and the closing one
            // never is, so the writer is left holding an unfinished object.
            WriteProperties(writer, createBranchProtectionOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="CreateBranchProtectionOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createBranchProtectionOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, CreateBranchProtectionOption createBranchProtectionOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // The list and string properties are all validated before any property is written. If
            // one is marked set but holds null, ArgumentNullException is thrown and nothing from
            // this object's body reaches the writer. The bool and long properties have no such
            // check here.
            if (createBranchProtectionOption.ApprovalsWhitelistTeamsOption.IsSet && createBranchProtectionOption.ApprovalsWhitelistTeams == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.ApprovalsWhitelistTeams), "Property is required for class CreateBranchProtectionOption.");

            // The singular approvals_whitelist_username property is checked here, matching the
            // singular key used in Read.
            if (createBranchProtectionOption.ApprovalsWhitelistUsernameOption.IsSet && createBranchProtectionOption.ApprovalsWhitelistUsername == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.ApprovalsWhitelistUsername), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.BranchNameOption.IsSet && createBranchProtectionOption.BranchName == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.BranchName), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.ForcePushAllowlistTeamsOption.IsSet && createBranchProtectionOption.ForcePushAllowlistTeams == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.ForcePushAllowlistTeams), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.ForcePushAllowlistUsernamesOption.IsSet && createBranchProtectionOption.ForcePushAllowlistUsernames == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.ForcePushAllowlistUsernames), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.MergeWhitelistTeamsOption.IsSet && createBranchProtectionOption.MergeWhitelistTeams == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.MergeWhitelistTeams), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.MergeWhitelistUsernamesOption.IsSet && createBranchProtectionOption.MergeWhitelistUsernames == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.MergeWhitelistUsernames), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.ProtectedFilePatternsOption.IsSet && createBranchProtectionOption.ProtectedFilePatterns == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.ProtectedFilePatterns), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.PushWhitelistTeamsOption.IsSet && createBranchProtectionOption.PushWhitelistTeams == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.PushWhitelistTeams), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.PushWhitelistUsernamesOption.IsSet && createBranchProtectionOption.PushWhitelistUsernames == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.PushWhitelistUsernames), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.RuleNameOption.IsSet && createBranchProtectionOption.RuleName == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.RuleName), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.StatusCheckContextsOption.IsSet && createBranchProtectionOption.StatusCheckContexts == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.StatusCheckContexts), "Property is required for class CreateBranchProtectionOption.");

            if (createBranchProtectionOption.UnprotectedFilePatternsOption.IsSet && createBranchProtectionOption.UnprotectedFilePatterns == null)
                throw new ArgumentNullException(nameof(createBranchProtectionOption.UnprotectedFilePatterns), "Property is required for class CreateBranchProtectionOption.");

            // Properties are written in a fixed alphabetical order of their JSON keys, whatever
            // order they were read in. An unset Option writes nothing, so its key is absent from
            // the output rather than written as null.
            if (createBranchProtectionOption.ApprovalsWhitelistTeamsOption.IsSet)
            {
                writer.WritePropertyName("approvals_whitelist_teams");
                // The list is serialized with the same options, so its element formatting follows
                // them. An empty list writes [].
                JsonSerializer.Serialize(writer, createBranchProtectionOption.ApprovalsWhitelistTeams, jsonSerializerOptions);
            }
            if (createBranchProtectionOption.ApprovalsWhitelistUsernameOption.IsSet)
            {
                writer.WritePropertyName("approvals_whitelist_username");
                JsonSerializer.Serialize(writer, createBranchProtectionOption.ApprovalsWhitelistUsername, jsonSerializerOptions);
            }
            // Value! and then .Value unwrap the Option and then the nullable. If a set bool Option
            // holds no value, Nullable.Value throws InvalidOperationException here, after earlier
            // properties have already been written.
            if (createBranchProtectionOption.BlockAdminMergeOverrideOption.IsSet)
                writer.WriteBoolean("block_admin_merge_override", createBranchProtectionOption.BlockAdminMergeOverrideOption.Value!.Value);

            if (createBranchProtectionOption.BlockOnOfficialReviewRequestsOption.IsSet)
                writer.WriteBoolean("block_on_official_review_requests", createBranchProtectionOption.BlockOnOfficialReviewRequestsOption.Value!.Value);

            if (createBranchProtectionOption.BlockOnOutdatedBranchOption.IsSet)
                writer.WriteBoolean("block_on_outdated_branch", createBranchProtectionOption.BlockOnOutdatedBranchOption.Value!.Value);

            if (createBranchProtectionOption.BlockOnRejectedReviewsOption.IsSet)
                writer.WriteBoolean("block_on_rejected_reviews", createBranchProtectionOption.BlockOnRejectedReviewsOption.Value!.Value);

            // The check at the top guarantees BranchName is non-null whenever it is set, so this
            // never writes a JSON null.
            if (createBranchProtectionOption.BranchNameOption.IsSet)
                writer.WriteString("branch_name", createBranchProtectionOption.BranchName);

            if (createBranchProtectionOption.DismissStaleApprovalsOption.IsSet)
                writer.WriteBoolean("dismiss_stale_approvals", createBranchProtectionOption.DismissStaleApprovalsOption.Value!.Value);

            if (createBranchProtectionOption.EnableApprovalsWhitelistOption.IsSet)
                writer.WriteBoolean("enable_approvals_whitelist", createBranchProtectionOption.EnableApprovalsWhitelistOption.Value!.Value);

            if (createBranchProtectionOption.EnableForcePushOption.IsSet)
                writer.WriteBoolean("enable_force_push", createBranchProtectionOption.EnableForcePushOption.Value!.Value);

            if (createBranchProtectionOption.EnableForcePushAllowlistOption.IsSet)
                writer.WriteBoolean("enable_force_push_allowlist", createBranchProtectionOption.EnableForcePushAllowlistOption.Value!.Value);

            if (createBranchProtectionOption.EnableMergeWhitelistOption.IsSet)
                writer.WriteBoolean("enable_merge_whitelist", createBranchProtectionOption.EnableMergeWhitelistOption.Value!.Value);

            if (createBranchProtectionOption.EnablePushOption.IsSet)
                writer.WriteBoolean("enable_push", createBranchProtectionOption.EnablePushOption.Value!.Value);

            if (createBranchProtectionOption.EnablePushWhitelistOption.IsSet)
                writer.WriteBoolean("enable_push_whitelist", createBranchProtectionOption.EnablePushWhitelistOption.Value!.Value);

            if (createBranchProtectionOption.EnableStatusCheckOption.IsSet)
                writer.WriteBoolean("enable_status_check", createBranchProtectionOption.EnableStatusCheckOption.Value!.Value);

            if (createBranchProtectionOption.ForcePushAllowlistDeployKeysOption.IsSet)
                writer.WriteBoolean("force_push_allowlist_deploy_keys", createBranchProtectionOption.ForcePushAllowlistDeployKeysOption.Value!.Value);

            // The list properties follow the same pattern: write the name, then let JsonSerializer
            // write the array value right after it.
            if (createBranchProtectionOption.ForcePushAllowlistTeamsOption.IsSet)
            {
                writer.WritePropertyName("force_push_allowlist_teams");
                JsonSerializer.Serialize(writer, createBranchProtectionOption.ForcePushAllowlistTeams, jsonSerializerOptions);
            }
            if (createBranchProtectionOption.ForcePushAllowlistUsernamesOption.IsSet)
            {
                writer.WritePropertyName("force_push_allowlist_usernames");
                JsonSerializer.Serialize(writer, createBranchProtectionOption.ForcePushAllowlistUsernames, jsonSerializerOptions);
            }
            if (createBranchProtectionOption.IgnoreStaleApprovalsOption.IsSet)
                writer.WriteBoolean("ignore_stale_approvals", createBranchProtectionOption.IgnoreStaleApprovalsOption.Value!.Value);

            if (createBranchProtectionOption.MergeWhitelistTeamsOption.IsSet)
            {
                writer.WritePropertyName("merge_whitelist_teams");
                JsonSerializer.Serialize(writer, createBranchProtectionOption.MergeWhitelistTeams, jsonSerializerOptions);
            }
            if (createBranchProtectionOption.MergeWhitelistUsernamesOption.IsSet)
            {
                writer.WritePropertyName("merge_whitelist_usernames");
                JsonSerializer.Serialize(writer, createBranchProtectionOption.MergeWhitelistUsernames, jsonSerializerOptions);
            }
            // priority is written as a JSON integer from the long. For example, a value of 3
            // writes "priority":3.
            if (createBranchProtectionOption.PriorityOption.IsSet)
                writer.WriteNumber("priority", createBranchProtectionOption.PriorityOption.Value!.Value);

            // The pattern string is written as one JSON string, with escaping left to
            // Utf8JsonWriter.
            if (createBranchProtectionOption.ProtectedFilePatternsOption.IsSet)
                writer.WriteString("protected_file_patterns", createBranchProtectionOption.ProtectedFilePatterns);

            if (createBranchProtectionOption.PushWhitelistDeployKeysOption.IsSet)
                writer.WriteBoolean("push_whitelist_deploy_keys", createBranchProtectionOption.PushWhitelistDeployKeysOption.Value!.Value);

            if (createBranchProtectionOption.PushWhitelistTeamsOption.IsSet)
            {
                writer.WritePropertyName("push_whitelist_teams");
                JsonSerializer.Serialize(writer, createBranchProtectionOption.PushWhitelistTeams, jsonSerializerOptions);
            }
            if (createBranchProtectionOption.PushWhitelistUsernamesOption.IsSet)
            {
                writer.WritePropertyName("push_whitelist_usernames");
                JsonSerializer.Serialize(writer, createBranchProtectionOption.PushWhitelistUsernames, jsonSerializerOptions);
            }
            if (createBranchProtectionOption.RequireSignedCommitsOption.IsSet)
                writer.WriteBoolean("require_signed_commits", createBranchProtectionOption.RequireSignedCommitsOption.Value!.Value);

            // required_approvals is written the same way as priority. A stored -1 is written
            // unchanged.
            if (createBranchProtectionOption.RequiredApprovalsOption.IsSet)
                writer.WriteNumber("required_approvals", createBranchProtectionOption.RequiredApprovalsOption.Value!.Value);

            if (createBranchProtectionOption.RuleNameOption.IsSet)
                writer.WriteString("rule_name", createBranchProtectionOption.RuleName);

            if (createBranchProtectionOption.StatusCheckContextsOption.IsSet)
            {
                writer.WritePropertyName("status_check_contexts");
                JsonSerializer.Serialize(writer, createBranchProtectionOption.StatusCheckContexts, jsonSerializerOptions);
            }
            // This is the last property. Write's WriteEndObject follows directly and closes the
            // object.
            if (createBranchProtectionOption.UnprotectedFilePatternsOption.IsSet)
                writer.WriteString("unprotected_file_patterns", createBranchProtectionOption.UnprotectedFilePatterns);
        }
    }
}
