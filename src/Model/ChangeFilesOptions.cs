/*
 * Holds a required list of ChangeFileOperation items together with optional author, committer,
 * dates, message, branch, new_branch and signoff fields, and converts the object to and from JSON.
 * Each optional field is kept in an Option whose IsSet flag separates a field that was never
 * supplied from one that was, and the public properties read through that Option and replace it
 * when assigned. ChangeFilesOptionsJsonConverter reads the object key by key into local Options.
 * It then rejects a missing files key or any key given an explicit null, and builds the model from
 * those Options so the set or unset state carries over. Writing checks that no set field holds
 * null, then always emits files and emits every other field only when its Option is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{ 
    /// <summary>
    /// Optional values sit in Option wrappers so an unsupplied field can be left out of the JSON
    /// entirely, while Files has no wrapper and is always written.
    /// </summary>
    public class ChangeFilesOptions : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeFilesOptions" /> class.
        /// </summary>
        /// <param name="files">files (required).</param>
        /// <param name="author">author.</param>
        /// <param name="branch">branch (default to &quot;&quot;).</param>
        /// <param name="committer">committer.</param>
        /// <param name="dates">dates.</param>
        /// <param name="message">message (default to &quot;&quot;).</param>
        /// <param name="newBranch">newBranch (default to &quot;&quot;).</param>
        /// <param name="signoff">signoff.</param>
        [JsonConstructorAttribute]
        public ChangeFilesOptions(List<ChangeFileOperation> files, Option<Identity?> author = default, Option<string?> branch = default, Option<Identity?> committer = default, Option<CommitDateOptions?> dates = default, Option<string?> message = default, Option<string?> newBranch = default, Option<bool?> signoff = default)
        {
            // Files is stored as given with no null check; a null list is only rejected when
            // WriteProperties runs.
            Files = files;
            // The Options are stored as passed, so a default argument keeps a field unset and
            // Write skips it, while an Option built from a value, even a null one, counts as set.
            AuthorOption = author;
            BranchOption = branch;
            CommitterOption = committer;
            DatesOption = dates;
            MessageOption = message;
            NewBranchOption = newBranch;
            SignoffOption = signoff;
        }
        
        /// <summary>
        /// Gets or Sets Files
        /// </summary>
        [JsonPropertyName("files")]
        public List<ChangeFileOperation> Files { get; set; }

        /// <summary>
        /// Used to track the state of Author
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<Identity?> AuthorOption { get; private set; }

        /// <summary>
        /// Gets or Sets Author
        /// </summary>
        [JsonPropertyName("author")]
        public Identity? Author { get { return this.AuthorOption; } set { this.AuthorOption = new(value); } }

        /// <summary>
        /// Used to track the state of Branch
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string?> BranchOption { get; private set; }

        /// <summary>
        /// Gets or Sets Branch
        /// </summary>
        [JsonPropertyName("branch")]
        public string? Branch { get { return this.BranchOption; } set { this.BranchOption = new(value); } }

        /// <summary>
        /// Used to track the state of Committer
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<Identity?> CommitterOption { get; private set; }

        /// <summary>
        /// Gets or Sets Committer
        /// </summary>
        [JsonPropertyName("committer")]
        public Identity? Committer { get { return this.CommitterOption; } set { this.CommitterOption = new(value); } }

        /// <summary>
        /// Used to track the state of Dates
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<CommitDateOptions?> DatesOption { get; private set; }

        /// <summary>
        /// Gets or Sets Dates
        /// </summary>
        [JsonPropertyName("dates")]
        public CommitDateOptions? Dates { get { return this.DatesOption; } set { this.DatesOption = new(value); } }

        /// <summary>
        /// Used to track the state of Message
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string?> MessageOption { get; private set; }

        /// <summary>
        /// Gets or Sets Message
        /// </summary>
        [JsonPropertyName("message")]
        public string? Message { get { return this.MessageOption; } set { this.MessageOption = new(value); } }

        /// <summary>
        /// Used to track the state of NewBranch
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string?> NewBranchOption { get; private set; }

        /// <summary>
        /// Gets or Sets NewBranch
        /// </summary>
        [JsonPropertyName("new_branch")]
        public string? NewBranch { get { return this.NewBranchOption; } set { this.NewBranchOption = new(value); } }

        /// <summary>
        /// Used to track the state of Signoff
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<bool?> SignoffOption { get; private set; }

        /// <summary>
        /// Gets or Sets Signoff
        /// </summary>
        [JsonPropertyName("signoff")]
        public bool? Signoff { get { return this.SignoffOption; } set { this.SignoffOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds one "Name: value" line per property; Append(object) uses each value's
            // ToString, so Files prints the list's type name rather than its items, and a null
            // field prints as empty text.
            var sb = new StringBuilder();
            sb.Append("class ChangeFilesOptions {\n");
            sb.Append("  Files: ").Append(Files).Append("\n");
            sb.Append("  Author: ").Append(Author).Append("\n");
            sb.Append("  Branch: ").Append(Branch).Append("\n");
            sb.Append("  Committer: ").Append(Committer).Append("\n");
            sb.Append("  Dates: ").Append(Dates).Append("\n");
            sb.Append("  Message: ").Append(Message).Append("\n");
            sb.Append("  NewBranch: ").Append(NewBranch).Append("\n");
            sb.Append("  Signoff: ").Append(Signoff).Append("\n");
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
            // Yields an empty sequence, so DataAnnotations validation reports no errors for this
            // object; the required and non-null rules are enforced only by the JSON converter.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="ChangeFilesOptions" />
    /// </summary>
    public class ChangeFilesOptionsJsonConverter : JsonConverter<ChangeFilesOptions>
    {
        /// <summary>
        /// Deserializes json to <see cref="ChangeFilesOptions" />
        /// </summary>
        public override ChangeFilesOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // This object's own property names lie exactly one level below this depth, which is
            // how the loop tells its keys apart from keys inside nested values such as author or
            // dates.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The reader must sit on the object's opening brace or on a property name; any other
            // token, such as a bare null or an array in place of the object, is rejected with
            // JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.PropertyName)
                throw new JsonException();

            // Kept so the loop can pick the end condition that matches how reading started.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local starts at default, which the checks after the loop treat as not set; only
            // keys actually present in the JSON become set.
            Option<List<ChangeFileOperation>> files = default;
            Option<Identity?> author = default;
            Option<string?> branch = default;
            Option<Identity?> committer = default;
            Option<CommitDateOptions?> dates = default;
            Option<string?> message = default;
            Option<string?> newBranch = default;
            Option<bool?> signoff = default;

            while (utf8JsonReader.Read())
            {
                // If the reader started on StartObject at depth 0, the matching EndObject also
                // reports depth 0, so the loop stops at this object's closing brace and not at the
                // close of a nested author object at depth 1.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Same stop test for a read that began on a property name: the loop ends at the
                // EndObject whose depth equals the recorded starting depth.
                if (startingTokenType == JsonTokenType.PropertyName && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only keys one level below the start are handled; for an object starting at depth
                // 0 that is depth 1, while keys inside a nested value at depth 2 fail this test
                // and the loop reads past them.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the key to its value so each case reads or deserializes the value
                    // token itself.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "files":
                            // Deserialize consumes the whole array and leaves the reader on its
                            // last token, so the next loop Read moves on to the following key; a
                            // repeated key overwrites the earlier value.
                            files = new Option<List<ChangeFileOperation>>(JsonSerializer.Deserialize<List<ChangeFileOperation>>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "author":
                            author = new Option<Identity?>(JsonSerializer.Deserialize<Identity?>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "branch":
                            // GetString returns null for a JSON null and throws for a number or
                            // other non-string token; a null is kept here and rejected after the
                            // loop.
                            branch = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "committer":
                            committer = new Option<Identity?>(JsonSerializer.Deserialize<Identity?>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "dates":
                            dates = new Option<CommitDateOptions?>(JsonSerializer.Deserialize<CommitDateOptions?>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        case "message":
                            message = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "new_branch":
                            newBranch = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "signoff":
                            // A JSON null is stored as a set Option with no value so the check
                            // below can report it; any non-boolean token makes GetBoolean throw.
                            signoff = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        // Unknown keys are ignored, and their values, nested objects included, are
                        // passed over because the loop only acts on keys at the expected depth.
                        default:
                            break;
                    }
                }
            }

            // files is the only required key; a body without it fails with ArgumentException
            // before any null check runs.
            if (!files.IsSet)
                throw new ArgumentException("Property is required for class ChangeFilesOptions.", nameof(files));

            // Each check applies only when the key was present, so an absent optional key passes
            // but an explicit null fails; for example {"files":[],"branch":null} throws for
            // branch.
            if (files.IsSet && files.Value == null)
                throw new ArgumentNullException(nameof(files), "Property is not nullable for class ChangeFilesOptions.");

            if (author.IsSet && author.Value == null)
                throw new ArgumentNullException(nameof(author), "Property is not nullable for class ChangeFilesOptions.");

            if (branch.IsSet && branch.Value == null)
                throw new ArgumentNullException(nameof(branch), "Property is not nullable for class ChangeFilesOptions.");

            if (committer.IsSet && committer.Value == null)
                throw new ArgumentNullException(nameof(committer), "Property is not nullable for class ChangeFilesOptions.");

            if (dates.IsSet && dates.Value == null)
                throw new ArgumentNullException(nameof(dates), "Property is not nullable for class ChangeFilesOptions.");

            if (message.IsSet && message.Value == null)
                throw new ArgumentNullException(nameof(message), "Property is not nullable for class ChangeFilesOptions.");

            if (newBranch.IsSet && newBranch.Value == null)
                throw new ArgumentNullException(nameof(newBranch), "Property is not nullable for class ChangeFilesOptions.");

            // Because signoff is a nullable bool, the null test uses HasValue instead of comparing
            // with null.
            if (signoff.IsSet && !signoff.Value.HasValue)
                throw new ArgumentNullException(nameof(signoff), "Property is not nullable for class ChangeFilesOptions.");

            // Passing the Options themselves rather than their values keeps absent keys unset, so
            // a read followed by a write emits only the keys that were read.
            return new ChangeFilesOptions(files.Value!, author, branch, committer, dates, message, newBranch, signoff);
        }

        /// <summary>
        /// Serializes a <see cref="ChangeFilesOptions" />
        /// </summary>
        public override void Write(Utf8JsonWriter writer, ChangeFilesOptions changeFilesOptions, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write adds the enclosing braces; WriteProperties can also be called alone to append
            // these properties inside an object the caller has already opened.
            writer.WriteStartObject();

            WriteProperties(writer, changeFilesOptions, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a <see cref="ChangeFilesOptions" />
        /// </summary>
        public void WriteProperties(Utf8JsonWriter writer, ChangeFilesOptions changeFilesOptions, JsonSerializerOptions jsonSerializerOptions)
        {
            // All null checks run before anything is written, so a bad model throws without
            // leaving a partial set of properties in the writer; Files must be non-null in every
            // case.
            if (changeFilesOptions.Files == null)
                throw new ArgumentNullException(nameof(changeFilesOptions.Files), "Property is required for class ChangeFilesOptions.");

            // Assigning null through the Author property still marks it set, so that case throws
            // here instead of writing a JSON null.
            if (changeFilesOptions.AuthorOption.IsSet && changeFilesOptions.Author == null)
                throw new ArgumentNullException(nameof(changeFilesOptions.Author), "Property is required for class ChangeFilesOptions.");

            if (changeFilesOptions.BranchOption.IsSet && changeFilesOptions.Branch == null)
                throw new ArgumentNullException(nameof(changeFilesOptions.Branch), "Property is required for class ChangeFilesOptions.");

            if (changeFilesOptions.CommitterOption.IsSet && changeFilesOptions.Committer == null)
                throw new ArgumentNullException(nameof(changeFilesOptions.Committer), "Property is required for class ChangeFilesOptions.");

            if (changeFilesOptions.DatesOption.IsSet && changeFilesOptions.Dates == null)
                throw new ArgumentNullException(nameof(changeFilesOptions.Dates), "Property is required for class ChangeFilesOptions.");

            if (changeFilesOptions.MessageOption.IsSet && changeFilesOptions.Message == null)
                throw new ArgumentNullException(nameof(changeFilesOptions.Message), "Property is required for class ChangeFilesOptions.");

            if (changeFilesOptions.NewBranchOption.IsSet && changeFilesOptions.NewBranch == null)
                throw new ArgumentNullException(nameof(changeFilesOptions.NewBranch), "Property is required for class ChangeFilesOptions.");

            // files is written first in every case, followed by the optional keys in a fixed
            // order, each emitted only when its Option is set.
            writer.WritePropertyName("files");
            JsonSerializer.Serialize(writer, changeFilesOptions.Files, jsonSerializerOptions);
            if (changeFilesOptions.AuthorOption.IsSet)
            {
                writer.WritePropertyName("author");
                // Serializing with the caller's options lets any converter registered for Identity
                // produce the nested object.
                JsonSerializer.Serialize(writer, changeFilesOptions.Author, jsonSerializerOptions);
            }
            if (changeFilesOptions.BranchOption.IsSet)
                writer.WriteString("branch", changeFilesOptions.Branch);

            if (changeFilesOptions.CommitterOption.IsSet)
            {
                writer.WritePropertyName("committer");
                JsonSerializer.Serialize(writer, changeFilesOptions.Committer, jsonSerializerOptions);
            }
            if (changeFilesOptions.DatesOption.IsSet)
            {
                writer.WritePropertyName("dates");
                JsonSerializer.Serialize(writer, changeFilesOptions.Dates, jsonSerializerOptions);
            }
            if (changeFilesOptions.MessageOption.IsSet)
                writer.WriteString("message", changeFilesOptions.Message);

            if (changeFilesOptions.NewBranchOption.IsSet)
                writer.WriteString("new_branch", changeFilesOptions.NewBranch);

            if (changeFilesOptions.SignoffOption.IsSet)
                writer.WriteBoolean("signoff", changeFilesOptions.SignoffOption.Value!.Value);
        }
    }
}
