/*
 * Holds the JSON body for a file deletion: a required "sha" string plus seven optional commit
 * settings, each optional one kept in a set or unset Option wrapper. Read walks the tokens of one
 * object and stores each known top-level key in a local Option. It then throws if sha is missing
 * or if any key was present with a JSON null, and builds the model through the constructor. Write
 * emits sha always and each optional field only when its Option is set. This lets a round trip
 * keep fields that were never given out of the output.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// DeleteFileOptions options for deleting files (used for other File structs below)
/// </summary>
public partial class DeleteFileOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteFileOptions" /> class.
    /// </summary>
    /// <param name="sha">sha</param>
    /// <param name="author">author</param>
    /// <param name="branch">branch</param>
    /// <param name="committer">committer</param>
    /// <param name="dates">dates</param>
    /// <param name="message">message</param>
    /// <param name="newBranch">newBranch</param>
    /// <param name="signoff">signoff</param>
    [JsonConstructor]
    public DeleteFileOptions(string sha, Client.Option<Identity> author = default, Client.Option<string> branch = default, Client.Option<Identity> committer = default, Client.Option<CommitDateOptions> dates = default, Client.Option<string> message = default, Client.Option<string> newBranch = default, Client.Option<bool?> signoff = default)
    {
        // Sha is stored as a plain string with no wrapper and no null check here, so a null Sha is
        // only rejected when WriteProperties runs. Each optional argument is kept as given, so a
        // field left at default stays unset and is later left out of the JSON.
        Sha = sha;
        AuthorOption = author;
        BranchOption = branch;
        CommitterOption = committer;
        DatesOption = dates;
        MessageOption = message;
        NewBranchOption = newBranch;
        SignoffOption = signoff;
    }

    /// <summary>
    /// Gets or Sets Sha
    /// </summary>
    [JsonPropertyName("sha")]
    public string Sha { get; set; }

    /// <summary>
    /// Used to track the state of Author
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Identity> AuthorOption { get; private set; }

    /// <summary>
    /// Gets or Sets Author
    /// </summary>
    [JsonPropertyName("author")]
    public Identity Author { get { return this.AuthorOption; } set { this.AuthorOption = new(value); } }

    /// <summary>
    /// Used to track the state of Branch
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BranchOption { get; private set; }

    /// <summary>
    /// Gets or Sets Branch
    /// </summary>
    [JsonPropertyName("branch")]
    public string Branch { get { return this.BranchOption; } set { this.BranchOption = new(value); } }

    /// <summary>
    /// Used to track the state of Committer
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Identity> CommitterOption { get; private set; }

    /// <summary>
    /// Gets or Sets Committer
    /// </summary>
    [JsonPropertyName("committer")]
    public Identity Committer { get { return this.CommitterOption; } set { this.CommitterOption = new(value); } }

    /// <summary>
    /// Used to track the state of Dates
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<CommitDateOptions> DatesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Dates
    /// </summary>
    [JsonPropertyName("dates")]
    public CommitDateOptions Dates { get { return this.DatesOption; } set { this.DatesOption = new(value); } }

    /// <summary>
    /// Used to track the state of Message
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> MessageOption { get; private set; }

    /// <summary>
    /// Gets or Sets Message
    /// </summary>
    [JsonPropertyName("message")]
    public string Message { get { return this.MessageOption; } set { this.MessageOption = new(value); } }

    /// <summary>
    /// Used to track the state of NewBranch
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> NewBranchOption { get; private set; }

    /// <summary>
    /// Gets or Sets NewBranch
    /// </summary>
    [JsonPropertyName("new_branch")]
    public string NewBranch { get { return this.NewBranchOption; } set { this.NewBranchOption = new(value); } }

    /// <summary>
    /// Used to track the state of Signoff
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> SignoffOption { get; private set; }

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
        // Builds multi-line debug text. Null strings, a null bool? and null nested objects append
        // nothing, so an unset field shows as an empty value after its label, for example "
        // Branch: ". Nested Identity and CommitDateOptions values appear through their own
        // ToString.
        StringBuilder sb = new StringBuilder();
        sb.Append("class DeleteFileOptions {\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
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
    IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        // Yields no results, so DataAnnotations validation of this object always passes; the
        // required and non-null rules are enforced only by the converter below.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="DeleteFileOptions" />
/// </summary>
public class DeleteFileOptionsJsonConverter : JsonConverter<DeleteFileOptions>
{
    /// <summary>
    /// Deserializes json to <see cref="DeleteFileOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override DeleteFileOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; the loop uses it both to find the matching close token and
        // to pick out only keys that belong directly to this object.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // An array start is accepted too, but then no property name sits exactly one level deeper.
        // Nothing is captured, and the missing-sha check below throws ArgumentException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local stays at its default until its key is seen; the checks after the loop use
        // IsSet to tell an absent key from one that was present.
        Client.Option<string> sha = default;
        Client.Option<Identity> author = default;
        Client.Option<string> branch = default;
        Client.Option<Identity> committer = default;
        Client.Option<CommitDateOptions> dates = default;
        Client.Option<string> message = default;
        Client.Option<string> newBranch = default;
        Client.Option<bool?> signoff = default;

        while (utf8JsonReader.Read())
        {
            // Stops only at the close token at the starting depth; close tokens of nested objects
            // or arrays are deeper and do not end the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Keeps only direct keys. Example: in {"sha":"a1","x":{"sha":"b2"}} the outer "sha" is
            // at depth 1 and captured, while the inner one is at depth 2 and skipped, so sha stays
            // "a1".
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the key to its value token, which every case below reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "sha":
                        // GetString returns null for a JSON null; that null is wrapped as a set
                        // Option and rejected by the check after the loop. A number or other
                        // non-string token makes GetString throw InvalidOperationException.
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "author":
                        // Deserialize consumes the whole nested object and leaves the reader on
                        // its last token, so the loop's next Read continues with the following
                        // key.
                        author = new Client.Option<Identity>(JsonSerializer.Deserialize<Identity>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "branch":
                        branch = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "committer":
                        committer = new Client.Option<Identity>(JsonSerializer.Deserialize<Identity>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "dates":
                        dates = new Client.Option<CommitDateOptions>(JsonSerializer.Deserialize<CommitDateOptions>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "message":
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "new_branch":
                        newBranch = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "signoff":
                        // A JSON null becomes a set Option holding null, which the signoff check
                        // after the loop rejects; a non-boolean token makes GetBoolean throw.
                        signoff = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    // Unknown keys are ignored. If their value is an object or array, the loop
                    // walks through its tokens, and the depth tests keep those tokens from being
                    // taken as fields.
                    default:
                        break;
                }
            }
        }

        // sha is the only key that must appear; every other field may be absent.
        if (!sha.IsSet)
            throw new ArgumentException("Property is required for class DeleteFileOptions.", nameof(sha));

        // A key present with a JSON null is an error rather than an unset field. For example,
        // {"sha":"a1","branch":null} passes the sha checks and then throws ArgumentNullException
        // named branch.
        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class DeleteFileOptions.");

        if (author.IsSet && author.Value == null)
            throw new ArgumentNullException(nameof(author), "Property is not nullable for class DeleteFileOptions.");

        if (branch.IsSet && branch.Value == null)
            throw new ArgumentNullException(nameof(branch), "Property is not nullable for class DeleteFileOptions.");

        if (committer.IsSet && committer.Value == null)
            throw new ArgumentNullException(nameof(committer), "Property is not nullable for class DeleteFileOptions.");

        if (dates.IsSet && dates.Value == null)
            throw new ArgumentNullException(nameof(dates), "Property is not nullable for class DeleteFileOptions.");

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class DeleteFileOptions.");

        if (newBranch.IsSet && newBranch.Value == null)
            throw new ArgumentNullException(nameof(newBranch), "Property is not nullable for class DeleteFileOptions.");

        if (signoff.IsSet && signoff.Value == null)
            throw new ArgumentNullException(nameof(signoff), "Property is not nullable for class DeleteFileOptions.");

        // sha is unwrapped to a plain string, while the optional fields are passed on with their
        // set or unset state intact.
        return new DeleteFileOptions(sha.Value!, author, branch, committer, dates, message, newBranch, signoff);
    }

    /// <summary>
    /// Serializes a <see cref="DeleteFileOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="deleteFileOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, DeleteFileOptions deleteFileOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        // The property writing is split out, so WriteProperties can emit the keys without the
        // surrounding braces.
        writer.WriteStartObject();

        WriteProperties(writer, deleteFileOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="DeleteFileOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="deleteFileOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, DeleteFileOptions deleteFileOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before the first key is written, so a failure stops output before
        // any property of this object appears.
        if (deleteFileOptions.Sha == null)
            throw new ArgumentNullException(nameof(deleteFileOptions.Sha), "Property is required for class DeleteFileOptions.");

        // A field assigned null through its setter counts as set, so it throws here instead of
        // being written as a JSON null.
        if (deleteFileOptions.AuthorOption.IsSet && deleteFileOptions.Author == null)
            throw new ArgumentNullException(nameof(deleteFileOptions.Author), "Property is required for class DeleteFileOptions.");

        if (deleteFileOptions.BranchOption.IsSet && deleteFileOptions.Branch == null)
            throw new ArgumentNullException(nameof(deleteFileOptions.Branch), "Property is required for class DeleteFileOptions.");

        if (deleteFileOptions.CommitterOption.IsSet && deleteFileOptions.Committer == null)
            throw new ArgumentNullException(nameof(deleteFileOptions.Committer), "Property is required for class DeleteFileOptions.");

        if (deleteFileOptions.DatesOption.IsSet && deleteFileOptions.Dates == null)
            throw new ArgumentNullException(nameof(deleteFileOptions.Dates), "Property is required for class DeleteFileOptions.");

        if (deleteFileOptions.MessageOption.IsSet && deleteFileOptions.Message == null)
            throw new ArgumentNullException(nameof(deleteFileOptions.Message), "Property is required for class DeleteFileOptions.");

        if (deleteFileOptions.NewBranchOption.IsSet && deleteFileOptions.NewBranch == null)
            throw new ArgumentNullException(nameof(deleteFileOptions.NewBranch), "Property is required for class DeleteFileOptions.");

        // sha is always written. The optional keys follow only when set, in this fixed order,
        // whatever order they were read in.
        writer.WriteString("sha", deleteFileOptions.Sha);

        if (deleteFileOptions.AuthorOption.IsSet)
        {
            // Nested objects go through JsonSerializer with the caller's options, so any
            // converters registered there decide their shape.
            writer.WritePropertyName("author");
            JsonSerializer.Serialize(writer, deleteFileOptions.Author, jsonSerializerOptions);
        }

        if (deleteFileOptions.BranchOption.IsSet)
            writer.WriteString("branch", deleteFileOptions.Branch);

        if (deleteFileOptions.CommitterOption.IsSet)
        {
            writer.WritePropertyName("committer");
            JsonSerializer.Serialize(writer, deleteFileOptions.Committer, jsonSerializerOptions);
        }

        if (deleteFileOptions.DatesOption.IsSet)
        {
            writer.WritePropertyName("dates");
            JsonSerializer.Serialize(writer, deleteFileOptions.Dates, jsonSerializerOptions);
        }

        if (deleteFileOptions.MessageOption.IsSet)
            writer.WriteString("message", deleteFileOptions.Message);

        if (deleteFileOptions.NewBranchOption.IsSet)
            writer.WriteString("new_branch", deleteFileOptions.NewBranch);

        // The stored bool is unwrapped and written as a JSON true or false.
        if (deleteFileOptions.SignoffOption.IsSet)
            writer.WriteBoolean("signoff", deleteFileOptions.SignoffOption.Value!.Value);
    }
}
