/*
 * Converts Branch objects to and from JSON for System.Text.Json, mapping snake_case keys to nine
 * Option-wrapped values. Read walks the tokens of one object and fills a holder for each known key
 * it meets. It then rejects any key that was present with a null value and passes all nine holders
 * to the Branch constructor. Write wraps WriteProperties in braces, and WriteProperties emits only
 * the properties whose Option is set, so a property absent on input stays absent on output.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model;


/// <summary>
/// A Json Converter for type Branch
/// </summary>
public class BranchJsonConverter : JsonConverter<Branch>
{
    /// <summary>
    /// Deserializes json to <see cref="Branch" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    /// <exception cref="ArgumentNullException"></exception>
    public override Branch Read(
        ref Utf8JsonReader utf8JsonReader,
        Type typeToConvert,
        JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth is recorded so the loop can tell its own closing token from those of
        // nested values; for example, the end of the "commit" object sits at currentDepth + 1 and
        // does not stop the loop.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // A start array is accepted as well as a start object, and the loop then ends at the
        // matching EndArray; any other starting token throws.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
            throw new JsonException();

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each holder is replaced only when its key is met in the loop, and a key repeated in the
        // JSON overwrites the earlier value, so the last one wins.
        Option<PayloadCommit> commit = default;
        Option<string> effectiveBranchProtectionName = default;
        Option<bool?> enableStatusCheck = default;
        Option<string> name = default;
        Option<bool?> varProtected = default;
        Option<long?> requiredApprovals = default;
        Option<List<string>> statusCheckContexts = default;
        Option<bool?> userCanMerge = default;
        Option<bool?> userCanPush = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names exactly one level below the start token are handled, so names inside
            // nested values are passed over.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // This moves the reader from the name onto its value token, which each case below
                // reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "commit":
                        // Deserialize with the ref reader consumes the whole nested value and
                        // leaves the reader on its last token, so the loop's next Read moves past
                        // it.
                        commit = new Option<PayloadCommit>(JsonSerializer.Deserialize<PayloadCommit>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "effective_branch_protection_name":
                        // GetString returns null for a JSON null, and the ! only silences the
                        // compiler, so a null here is caught by the check after the loop; a number
                        // or boolean token makes GetString throw InvalidOperationException.
                        effectiveBranchProtectionName = new Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "enable_status_check":
                        // A JSON null becomes a null bool?, which the check after the loop
                        // rejects; any token other than true, false or null makes GetBoolean
                        // throw.
                        enableStatusCheck = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "name":
                        name = new Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "protected":
                        varProtected = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "required_approvals":
                        // GetInt64 throws FormatException for a number that does not fit a long,
                        // such as 1.5 or 9223372036854775808.
                        requiredApprovals = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "status_check_contexts":
                        statusCheckContexts = new Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "user_can_merge":
                        userCanMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "user_can_push":
                        userCanPush = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    // Unknown keys are ignored, and their values, including nested objects or
                    // arrays, are skipped because the loop only acts on names at the top depth.
                    default:
                        break;
                }
            }
        }

        // A key present with a null value fails with ArgumentNullException rather than
        // JsonException, naming the local variable, while a key that is simply missing passes this
        // check.
        if (commit.IsSet && commit.Value == null)
            throw new ArgumentNullException(nameof(commit), "Property is not nullable for class Branch.");

        if (effectiveBranchProtectionName.IsSet && effectiveBranchProtectionName.Value == null)
            throw new ArgumentNullException(nameof(effectiveBranchProtectionName), "Property is not nullable for class Branch.");

        if (enableStatusCheck.IsSet && enableStatusCheck.Value == null)
            throw new ArgumentNullException(nameof(enableStatusCheck), "Property is not nullable for class Branch.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class Branch.");

        if (varProtected.IsSet && varProtected.Value == null)
            throw new ArgumentNullException(nameof(varProtected), "Property is not nullable for class Branch.");

        if (requiredApprovals.IsSet && requiredApprovals.Value == null)
            throw new ArgumentNullException(nameof(requiredApprovals), "Property is not nullable for class Branch.");

        if (statusCheckContexts.IsSet && statusCheckContexts.Value == null)
            throw new ArgumentNullException(nameof(statusCheckContexts), "Property is not nullable for class Branch.");

        if (userCanMerge.IsSet && userCanMerge.Value == null)
            throw new ArgumentNullException(nameof(userCanMerge), "Property is not nullable for class Branch.");

        if (userCanPush.IsSet && userCanPush.Value == null)
            throw new ArgumentNullException(nameof(userCanPush), "Property is not nullable for class Branch.");

        // Arguments are passed by position and must keep the order of the Branch constructor's
        // parameters.
        return new Branch(commit, effectiveBranchProtectionName, enableStatusCheck, name, varProtected, requiredApprovals, statusCheckContexts, userCanMerge, userCanPush);
    }

    /// <summary>
    /// Serializes a <see cref="Branch" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="branch"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(
        Utf8JsonWriter writer,
        Branch branch,
        JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();
        // The properties are written separately from the braces, so a caller can reuse
        // WriteProperties to place these fields inside an object it has already opened.
        WriteProperties(writer, branch, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Branch" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="branch"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public void WriteProperties(Utf8JsonWriter writer, Branch branch, JsonSerializerOptions jsonSerializerOptions)
    {
        // Only the reference-typed properties are checked here, with the message "required". The
        // nullable value types are not checked and rely on Nullable.Value below.
        if (branch.CommitOption.IsSet && branch.Commit == null)
            throw new ArgumentNullException(nameof(branch.Commit), "Property is required for class Branch.");

        if (branch.EffectiveBranchProtectionNameOption.IsSet && branch.EffectiveBranchProtectionName == null)
            throw new ArgumentNullException(nameof(branch.EffectiveBranchProtectionName), "Property is required for class Branch.");

        if (branch.NameOption.IsSet && branch.Name == null)
            throw new ArgumentNullException(nameof(branch.Name), "Property is required for class Branch.");

        if (branch.StatusCheckContextsOption.IsSet && branch.StatusCheckContexts == null)
            throw new ArgumentNullException(nameof(branch.StatusCheckContexts), "Property is required for class Branch.");

        if (branch.CommitOption.IsSet)
        {
            writer.WritePropertyName("commit");
            // The nested value is written with the same options, so its conversion follows
            // whatever those options supply.
            JsonSerializer.Serialize(writer, branch.Commit, jsonSerializerOptions);
        }
        if (branch.EffectiveBranchProtectionNameOption.IsSet)
            writer.WriteString("effective_branch_protection_name", branch.EffectiveBranchProtectionName);

        if (branch.EnableStatusCheckOption.IsSet)
            writer.WriteBoolean("enable_status_check", branch.EnableStatusCheckOption.Value!.Value);

        if (branch.NameOption.IsSet)
            writer.WriteString("name", branch.Name);

        if (branch.ProtectedOption.IsSet)
            writer.WriteBoolean("protected", branch.ProtectedOption.Value!.Value);

        // The count is written as a JSON number, which Read takes back with GetInt64.
        if (branch.RequiredApprovalsOption.IsSet)
            writer.WriteNumber("required_approvals", branch.RequiredApprovalsOption.Value!.Value);

        if (branch.StatusCheckContextsOption.IsSet)
        {
            writer.WritePropertyName("status_check_contexts");
            // The list is written as a JSON array with the same options, matching the Deserialize
            // call that reads it.
            JsonSerializer.Serialize(writer, branch.StatusCheckContexts, jsonSerializerOptions);
        }
        if (branch.UserCanMergeOption.IsSet)
            writer.WriteBoolean("user_can_merge", branch.UserCanMergeOption.Value!.Value);

        // The last property written here is user_can_push; nothing follows, and the closing brace
        // comes from Write.
        if (branch.UserCanPushOption.IsSet)
            writer.WriteBoolean("user_can_push", branch.UserCanPushOption.Value!.Value);
    }
}
