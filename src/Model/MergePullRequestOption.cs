/*
 * Models the options body for merging a pull request and converts it to and from JSON. Each
 * optional field is held in a Client.Option wrapper whose IsSet flag the converter consults, while
 * the plain properties read through that wrapper and replace it on assignment. The nested DoEnum
 * lists the merge styles, and three static helpers map its members to and from their wire strings.
 * The converter's Read walks the top-level properties of one object into Option locals, then
 * checks that Do is present and non-null and that no present field is null, and only then calls
 * the constructor. Write always emits Do, and emits each other field only when its wrapper is set.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// MergePullRequestOption options when merging a pull request
    /// </summary>
    public partial class MergePullRequestOption : IValidatableObject
    {
        /// <summary>
        /// Defines Do
        /// </summary>
        public enum DoEnum
        {
            /// <summary>
            /// Enum Merge for value: merge
            /// </summary>
            Merge = 1,

            /// <summary>
            /// Enum Rebase for value: rebase
            /// </summary>
            Rebase = 2,

            /// <summary>
            /// Enum RebaseMerge for value: rebase-merge
            /// </summary>
            RebaseMerge = 3,

            /// <summary>
            /// Enum Squash for value: squash
            /// </summary>
            Squash = 4,

            /// <summary>
            /// Enum FastForwardOnly for value: fast-forward-only
            /// </summary>
            FastForwardOnly = 5,

            /// <summary>
            /// Enum ManuallyMerged for value: manually-merged
            /// </summary>
            ManuallyMerged = 6
        }

        /// <summary>
        /// Returns a <see cref="DoEnum"/>
        /// </summary>
        public static DoEnum DoEnumFromString(string value)
        {
            // The match is exact and case-sensitive, because string.Equals with no comparer
            // compares ordinally. So "Squash" or "MERGE" does not match and falls through to the
            // exception, and a null value throws NullReferenceException at this first call.
            if (value.Equals("merge"))
                return DoEnum.Merge;

            if (value.Equals("rebase"))
                return DoEnum.Rebase;

            if (value.Equals("rebase-merge"))
                return DoEnum.RebaseMerge;

            if (value.Equals("squash"))
                return DoEnum.Squash;

            if (value.Equals("fast-forward-only"))
                return DoEnum.FastForwardOnly;

            if (value.Equals("manually-merged"))
                return DoEnum.ManuallyMerged;

            // This is reached by any string outside the six wire values, such as "squash-merge" or
            // an empty string. The exception type is NotImplementedException, not a JSON or
            // argument exception.
            throw new NotImplementedException($"Could not convert value to type DoEnum: '{value}'");
        }

        /// <summary>
        /// Returns a <see cref="DoEnum?"/>
        /// </summary>
        public static DoEnum? DoEnumFromStringOrDefault(string value)
        {
            // This uses the same exact, case-sensitive mapping as DoEnumFromString, but it returns
            // null instead of throwing. Read calls this variant, so an unrecognised Do string
            // becomes a set-but-null value, which Read rejects later with ArgumentNullException.
            if (value.Equals("merge"))
                return DoEnum.Merge;

            if (value.Equals("rebase"))
                return DoEnum.Rebase;

            if (value.Equals("rebase-merge"))
                return DoEnum.RebaseMerge;

            if (value.Equals("squash"))
                return DoEnum.Squash;

            if (value.Equals("fast-forward-only"))
                return DoEnum.FastForwardOnly;

            if (value.Equals("manually-merged"))
                return DoEnum.ManuallyMerged;

            // Trace: "Rebase-Merge" fails all six comparisons because of case and ends here with
            // null.
            return null;
        }

        /// <summary>
        /// Converts the <see cref="DoEnum"/> to the json value
        /// </summary>
        public static string DoEnumToJsonValue(DoEnum? value)
        {
            // The parameter is nullable, and a null compares unequal to every member, so null
            // reaches the throw below. Write passes the non-nullable Do property, which is lifted
            // to DoEnum? here.
            if (value == DoEnum.Merge)
                return "merge";

            if (value == DoEnum.Rebase)
                return "rebase";

            if (value == DoEnum.RebaseMerge)
                return "rebase-merge";

            if (value == DoEnum.Squash)
                return "squash";

            if (value == DoEnum.FastForwardOnly)
                return "fast-forward-only";

            if (value == DoEnum.ManuallyMerged)
                return "manually-merged";

            // This is also reached by a numeric value outside 1 to 6. For example, (DoEnum)0 is
            // the default of an enum property that was never assigned, and it has no member here.
            throw new NotImplementedException($"Value could not be handled: '{value}'");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MergePullRequestOption" /> class.
        /// </summary>
        /// <param name="varDo">varDo</param>
        /// <param name="mergeCommitID">mergeCommitID</param>
        /// <param name="mergeMessageField">mergeMessageField</param>
        /// <param name="mergeTitleField">mergeTitleField</param>
        /// <param name="deleteBranchAfterMerge">deleteBranchAfterMerge</param>
        /// <param name="forceMerge">forceMerge</param>
        /// <param name="headCommitId">headCommitId</param>
        /// <param name="mergeWhenChecksSucceed">mergeWhenChecksSucceed</param>
        [JsonConstructor]
        public MergePullRequestOption(DoEnum varDo, Client.Option<string> mergeCommitID = default, Client.Option<string> mergeMessageField = default, Client.Option<string> mergeTitleField = default, Client.Option<bool?> deleteBranchAfterMerge = default, Client.Option<bool?> forceMerge = default, Client.Option<string> headCommitId = default, Client.Option<bool?> mergeWhenChecksSucceed = default)
        {
            // Do is a plain enum and is stored directly. The other parameters arrive as wrappers
            // and are stored unchanged, so WriteProperties later sees the same IsSet state that
            // the caller or Read produced. An omitted argument is the default wrapper.
            Do = varDo;
            MergeCommitIDOption = mergeCommitID;
            MergeMessageFieldOption = mergeMessageField;
            MergeTitleFieldOption = mergeTitleField;
            DeleteBranchAfterMergeOption = deleteBranchAfterMerge;
            ForceMergeOption = forceMerge;
            HeadCommitIdOption = headCommitId;
            MergeWhenChecksSucceedOption = mergeWhenChecksSucceed;
        }

        /// <summary>
        /// Gets or Sets Do
        /// </summary>
        [JsonPropertyName("Do")]
        public DoEnum Do { get; set; }

        /// <summary>
        /// Used to track the state of MergeCommitID
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> MergeCommitIDOption { get; private set; }

        /// <summary>
        /// Gets or Sets MergeCommitID
        /// </summary>
        [JsonPropertyName("MergeCommitID")]
        public string MergeCommitID { get { return this.MergeCommitIDOption; } set { this.MergeCommitIDOption = new(value); } }

        /// <summary>
        /// Used to track the state of MergeMessageField
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> MergeMessageFieldOption { get; private set; }

        /// <summary>
        /// Gets or Sets MergeMessageField
        /// </summary>
        [JsonPropertyName("MergeMessageField")]
        public string MergeMessageField { get { return this.MergeMessageFieldOption; } set { this.MergeMessageFieldOption = new(value); } }

        /// <summary>
        /// Used to track the state of MergeTitleField
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> MergeTitleFieldOption { get; private set; }

        /// <summary>
        /// Gets or Sets MergeTitleField
        /// </summary>
        [JsonPropertyName("MergeTitleField")]
        public string MergeTitleField { get { return this.MergeTitleFieldOption; } set { this.MergeTitleFieldOption = new(value); } }

        /// <summary>
        /// Used to track the state of DeleteBranchAfterMerge
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> DeleteBranchAfterMergeOption { get; private set; }

        /// <summary>
        /// Gets or Sets DeleteBranchAfterMerge
        /// </summary>
        [JsonPropertyName("delete_branch_after_merge")]
        public bool? DeleteBranchAfterMerge { get { return this.DeleteBranchAfterMergeOption; } set { this.DeleteBranchAfterMergeOption = new(value); } }

        /// <summary>
        /// Used to track the state of ForceMerge
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> ForceMergeOption { get; private set; }

        /// <summary>
        /// Gets or Sets ForceMerge
        /// </summary>
        [JsonPropertyName("force_merge")]
        public bool? ForceMerge { get { return this.ForceMergeOption; } set { this.ForceMergeOption = new(value); } }

        /// <summary>
        /// Used to track the state of HeadCommitId
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> HeadCommitIdOption { get; private set; }

        /// <summary>
        /// Gets or Sets HeadCommitId
        /// </summary>
        [JsonPropertyName("head_commit_id")]
        public string HeadCommitId { get { return this.HeadCommitIdOption; } set { this.HeadCommitIdOption = new(value); } }

        /// <summary>
        /// Used to track the state of MergeWhenChecksSucceed
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> MergeWhenChecksSucceedOption { get; private set; }

        /// <summary>
        /// Gets or Sets MergeWhenChecksSucceed
        /// </summary>
        [JsonPropertyName("merge_when_checks_succeed")]
        public bool? MergeWhenChecksSucceed { get { return this.MergeWhenChecksSucceedOption; } set { this.MergeWhenChecksSucceedOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a readable multi-line dump, one field per line. Do prints as the member name
            // (for example "Squash"), not the wire string "squash", and a null field appends
            // nothing after its label.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MergePullRequestOption {\n");
            sb.Append("  Do: ").Append(Do).Append("\n");
            sb.Append("  MergeCommitID: ").Append(MergeCommitID).Append("\n");
            sb.Append("  MergeMessageField: ").Append(MergeMessageField).Append("\n");
            sb.Append("  MergeTitleField: ").Append(MergeTitleField).Append("\n");
            sb.Append("  DeleteBranchAfterMerge: ").Append(DeleteBranchAfterMerge).Append("\n");
            sb.Append("  ForceMerge: ").Append(ForceMerge).Append("\n");
            sb.Append("  HeadCommitId: ").Append(HeadCommitId).Append("\n");
            sb.Append("  MergeWhenChecksSucceed: ").Append(MergeWhenChecksSucceed).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rules are checked, so validation reports no results for any instance, including
            // one whose Do is undefined.
            yield break;
        }
    }

    /// <summary>
    /// Converts for <see cref="MergePullRequestOption"/>
    /// </summary>
    public class MergePullRequestOptionJsonConverter
        : JsonConverter<MergePullRequestOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="MergePullRequestOption"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public override MergePullRequestOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The starting depth lets the loop read only properties that sit directly inside this
            // object. It also lets the loop stop at the matching closing token instead of one
            // belonging to a nested value.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // An array start is accepted as well as an object start; in that case the loop ends at
            // the EndArray token at the same depth. Any other token, such as a bare string or
            // null, throws JsonException before anything is read.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Every local starts as the default wrapper. The checks after the loop use IsSet to
            // tell a property that never appeared from one that did.
            Option<MergePullRequestOption.DoEnum?> varDo = default;
            Option<string?> mergeCommitID = default;
            Option<string?> mergeMessageField = default;
            Option<string?> mergeTitleField = default;
            Option<bool?> deleteBranchAfterMerge = default;
            Option<bool?> forceMerge = default;
            Option<string?> headCommitId = default;
            Option<bool?> mergeWhenChecksSucceed = default;

            // Trace for {"Do":"squash","force_merge":true} starting at depth 0. Each property name
            // is read at depth 1, its value is consumed below, and the EndObject at depth 0 breaks
            // the loop.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // The depth test skips property names inside nested values. For example, a name at
                // depth 2 inside an unknown object property is passed over, and the loop simply
                // reads through that nested value token by token.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // This moves the reader onto the value token, so the Get calls in the switch
                    // read the value and not the name.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        // A JSON null for Do hits the continue, which leaves varDo unset, so the
                        // missing-property error below is raised rather than the null one. A
                        // non-string token such as 3 makes GetString throw
                        // InvalidOperationException.
                        case "Do":
                            string? varDoRawValue = utf8JsonReader.GetString();
                            if (varDoRawValue == null)
                                continue;
                            // An unknown string produces a set wrapper that holds null; the
                            // null-forgiving operator does not change the value. The check after
                            // the loop then throws ArgumentNullException for varDo.
                            varDo = new Option<MergePullRequestOption.DoEnum?>(MergePullRequestOption.DoEnumFromStringOrDefault(varDoRawValue)!);
                            break;
                        case "MergeCommitID":
                            // A JSON null here is stored as a set wrapper with a null value, which
                            // the check after the loop rejects. The same holds for the other
                            // string fields.
                            mergeCommitID = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "MergeMessageField":
                            mergeMessageField = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "MergeTitleField":
                            mergeTitleField = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "delete_branch_after_merge":
                            // A null token gives a set wrapper holding null, which is rejected
                            // after the loop. A token that is neither null nor true or false makes
                            // GetBoolean throw.
                            deleteBranchAfterMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "force_merge":
                            forceMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "head_commit_id":
                            headCommitId = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "merge_when_checks_succeed":
                            mergeWhenChecksSucceed = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        // Unrecognised property names are ignored. Their values are not skipped
                        // explicitly, but the depth test above keeps any nested names from being
                        // read as fields.
                        default:
                            break;
                    }
                }
            }

            // Do is the only required property; every other field may be absent.
            if (!varDo.IsSet)
                throw new ArgumentException("Property is required for class MergePullRequestOption.", nameof(varDo));

            // This is reached when Do was present but its string matched none of the six wire
            // values.
            if (varDo.IsSet)
                if (varDo.Value == null)
                    throw new ArgumentNullException(nameof(varDo), "Property is not nullable for class MergePullRequestOption.");

            // This rule applies to all seven optional fields: each may be absent, but if it
            // appeared it must not be null. The first offending field, in this order, decides
            // which parameter name the exception reports.
            if (mergeCommitID.IsSet && mergeCommitID.Value == null)
                throw new ArgumentNullException(nameof(mergeCommitID), "Property is not nullable for class MergePullRequestOption.");

            if (mergeMessageField.IsSet && mergeMessageField.Value == null)
                throw new ArgumentNullException(nameof(mergeMessageField), "Property is not nullable for class MergePullRequestOption.");

            if (mergeTitleField.IsSet && mergeTitleField.Value == null)
                throw new ArgumentNullException(nameof(mergeTitleField), "Property is not nullable for class MergePullRequestOption.");

            if (deleteBranchAfterMerge.IsSet && deleteBranchAfterMerge.Value == null)
                throw new ArgumentNullException(nameof(deleteBranchAfterMerge), "Property is not nullable for class MergePullRequestOption.");

            if (forceMerge.IsSet && forceMerge.Value == null)
                throw new ArgumentNullException(nameof(forceMerge), "Property is not nullable for class MergePullRequestOption.");

            if (headCommitId.IsSet && headCommitId.Value == null)
                throw new ArgumentNullException(nameof(headCommitId), "Property is not nullable for class MergePullRequestOption.");

            if (mergeWhenChecksSucceed.IsSet && mergeWhenChecksSucceed.Value == null)
                throw new ArgumentNullException(nameof(mergeWhenChecksSucceed), "Property is not nullable for class MergePullRequestOption.");

            // The first .Value unwraps the Option and the second unwraps the nullable enum; the
            // checks above ensure both hold a value. The other wrappers are passed as they are, so
            // their IsSet state carries into the model.
            return new MergePullRequestOption(varDo.Value.Value!, mergeCommitID, mergeMessageField, mergeTitleField, deleteBranchAfterMerge, forceMerge, headCommitId, mergeWhenChecksSucceed);
        }

        /// <summary>
        /// Serializes a <see cref="MergePullRequestOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="mergePullRequestOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, MergePullRequestOption mergePullRequestOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write adds the enclosing braces. WriteProperties writes only name/value pairs and
            // relies on an object already being open on the writer.
            writer.WriteStartObject();

            WriteProperties(writer, mergePullRequestOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="MergePullRequestOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="mergePullRequestOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void WriteProperties(Utf8JsonWriter writer, MergePullRequestOption mergePullRequestOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // These checks run before any property is written, so a set-but-null string field
            // stops the method before Do reaches the writer. The three boolean fields are not
            // covered here.
            if (mergePullRequestOption.MergeCommitIDOption.IsSet && mergePullRequestOption.MergeCommitID == null)
                throw new ArgumentNullException(nameof(mergePullRequestOption.MergeCommitID), "Property is required for class MergePullRequestOption.");

            if (mergePullRequestOption.MergeMessageFieldOption.IsSet && mergePullRequestOption.MergeMessageField == null)
                throw new ArgumentNullException(nameof(mergePullRequestOption.MergeMessageField), "Property is required for class MergePullRequestOption.");

            if (mergePullRequestOption.MergeTitleFieldOption.IsSet && mergePullRequestOption.MergeTitleField == null)
                throw new ArgumentNullException(nameof(mergePullRequestOption.MergeTitleField), "Property is required for class MergePullRequestOption.");

            if (mergePullRequestOption.HeadCommitIdOption.IsSet && mergePullRequestOption.HeadCommitId == null)
                throw new ArgumentNullException(nameof(mergePullRequestOption.HeadCommitId), "Property is required for class MergePullRequestOption.");
            // Do is written unconditionally. An undefined numeric value makes DoEnumToJsonValue
            // throw after the object has been opened by Write.
            var varDoRawValue = MergePullRequestOption.DoEnumToJsonValue(mergePullRequestOption.Do);
            writer.WriteString("Do", varDoRawValue);

            // A string field is written only when its wrapper is set; by the checks above, a set
            // value reaching this point is non-null.
            if (mergePullRequestOption.MergeCommitIDOption.IsSet)
                if (mergePullRequestOption.MergeCommitID != null)
                    writer.WriteString("MergeCommitID", mergePullRequestOption.MergeCommitID);

            if (mergePullRequestOption.MergeMessageFieldOption.IsSet)
                if (mergePullRequestOption.MergeMessageField != null)
                    writer.WriteString("MergeMessageField", mergePullRequestOption.MergeMessageField);

            if (mergePullRequestOption.MergeTitleFieldOption.IsSet)
                if (mergePullRequestOption.MergeTitleField != null)
                    writer.WriteString("MergeTitleField", mergePullRequestOption.MergeTitleField);

            // The boolean is written from the wrapper's nullable value. If the wrapper is set but
            // holds null, Nullable.Value throws InvalidOperationException here, after the earlier
            // properties have already been written.
            if (mergePullRequestOption.DeleteBranchAfterMergeOption.IsSet)
                writer.WriteBoolean("delete_branch_after_merge", mergePullRequestOption.DeleteBranchAfterMergeOption.Value!.Value);

            if (mergePullRequestOption.ForceMergeOption.IsSet)
                writer.WriteBoolean("force_merge", mergePullRequestOption.ForceMergeOption.Value!.Value);

            if (mergePullRequestOption.HeadCommitIdOption.IsSet)
                if (mergePullRequestOption.HeadCommitId != null)
                    writer.WriteString("head_commit_id", mergePullRequestOption.HeadCommitId);

            // This is the last property written. Fields whose wrappers are not set are left out of
            // the output entirely rather than written as null.
            if (mergePullRequestOption.MergeWhenChecksSucceedOption.IsSet)
                writer.WriteBoolean("merge_when_checks_succeed", mergePullRequestOption.MergeWhenChecksSucceedOption.Value!.Value);
        }
    }
}
