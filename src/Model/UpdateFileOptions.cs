/*
 * Holds the request body for updating a file and converts it to and from JSON with
 * System.Text.Json. Content and Sha are plain required properties; each of the eight optional
 * properties is backed by a Client.Option that records whether it was supplied, apart from its
 * value. Read collects the top-level JSON properties into local Options, rejects a missing Content
 * or Sha and any supplied null, then builds the model through the constructor. Write emits Content
 * and Sha every time, and each optional property only when its Option is set, so an absent field
 * stays absent on a round trip.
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
/// UpdateFileOptions options for updating files
/// </summary>
public partial class UpdateFileOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateFileOptions" /> class.
    /// </summary>
    /// <param name="content">content</param>
    /// <param name="sha">sha</param>
    /// <param name="author">author</param>
    /// <param name="branch">branch</param>
    /// <param name="committer">committer</param>
    /// <param name="dates">dates</param>
    /// <param name="fromPath">fromPath</param>
    /// <param name="message">message</param>
    /// <param name="newBranch">newBranch</param>
    /// <param name="signoff">signoff</param>
    [JsonConstructor]
    public UpdateFileOptions(string content, string sha, Client.Option<Identity> author = default, Client.Option<string> branch = default, Client.Option<Identity> committer = default, Client.Option<CommitDateOptions> dates = default, Client.Option<string> fromPath = default, Client.Option<string> message = default, Client.Option<string> newBranch = default, Client.Option<bool?> signoff = default)
    {
        // Required values are stored directly, with no Option behind them, so WriteProperties can
        // only check them for null.
        Content = content;
        Sha = sha;
        // Optional arguments are kept as the Options they arrive as, so one left at default stays
        // unset and WriteProperties omits it. Assigning Author, Branch or another string or object
        // property through its setter wraps the value in a new Option that counts as set even when
        // the value is null. WriteProperties then throws ArgumentNullException for such a null.
        AuthorOption = author;
        BranchOption = branch;
        CommitterOption = committer;
        DatesOption = dates;
        FromPathOption = fromPath;
        MessageOption = message;
        NewBranchOption = newBranch;
        SignoffOption = signoff;
    }

    /// <summary>
    /// Gets or Sets Content
    /// </summary>
    [JsonPropertyName("content")]
    public string Content { get; set; }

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
    /// Used to track the state of FromPath
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> FromPathOption { get; private set; }

    /// <summary>
    /// Gets or Sets FromPath
    /// </summary>
    [JsonPropertyName("from_path")]
    public string FromPath { get { return this.FromPathOption; } set { this.FromPathOption = new(value); } }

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
        // Builds a multi-line debug text with one labelled line per property. StringBuilder.Append
        // adds nothing for a null value, so a null shows as an empty field after its label.
        // Content is printed in full, and Signoff prints as True or False.
        StringBuilder sb = new StringBuilder();
        sb.Append("class UpdateFileOptions {\n");
        sb.Append("  Content: ").Append(Content).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  Author: ").Append(Author).Append("\n");
        sb.Append("  Branch: ").Append(Branch).Append("\n");
        sb.Append("  Committer: ").Append(Committer).Append("\n");
        sb.Append("  Dates: ").Append(Dates).Append("\n");
        sb.Append("  FromPath: ").Append(FromPath).Append("\n");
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
        // Yields no results, so validation through IValidatableObject never reports an error for
        // this type; the only checks are the ones in the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="UpdateFileOptions" />
/// </summary>
public class UpdateFileOptionsJsonConverter : JsonConverter<UpdateFileOptions>
{
    /// <summary>
    /// Deserializes json to <see cref="UpdateFileOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override UpdateFileOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Records the depth of the opening token. The loop uses it to find the matching end token
        // and to tell top-level property names from names inside nested values.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only an object or array start is accepted. Starting on an array lets the loop run to the
        // matching EndArray, but names inside its elements sit two levels deeper. No property name
        // can then pass the depth test, and the required-property check after the loop throws
        // ArgumentException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local starts at default, which the IsSet checks after the loop treat as not
        // supplied. A property that appears twice is simply overwritten, so the last occurrence
        // wins.
        Client.Option<string> content = default;
        Client.Option<string> sha = default;
        Client.Option<Identity> author = default;
        Client.Option<string> branch = default;
        Client.Option<Identity> committer = default;
        Client.Option<CommitDateOptions> dates = default;
        Client.Option<string> fromPath = default;
        Client.Option<string> message = default;
        Client.Option<string> newBranch = default;
        Client.Option<bool?> signoff = default;

        // Reads token by token until it reaches the end token of the starting container at the
        // same depth.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // For example, when the top-level object is at depth 0, its own property names are at
            // depth 1 and are handled here. Names inside a nested unknown object are at depth 2
            // and are passed over while the loop keeps reading.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Advances onto the value token so each case below reads the value that belongs to
                // this name.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "content":
                        // GetString returns null for a JSON null, so "content": null becomes a set
                        // Option with a null value, which is rejected after the loop rather than
                        // here. The same holds for the other string properties. A number or other
                        // non-string token makes GetString throw.
                        content = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "sha":
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "author":
                        // Nested objects are handed to JsonSerializer with the same options. It
                        // consumes the whole value and leaves the reader on its last token, so the
                        // loop continues with the next property.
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
                    case "from_path":
                        fromPath = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "message":
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "new_branch":
                        newBranch = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "signoff":
                        // A JSON null is kept as a set Option holding null so that the check after
                        // the loop can reject it. Any other token goes to GetBoolean, which
                        // accepts only true or false.
                        signoff = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    // Unknown property names are ignored. If their value is an object or array,
                    // the loop walks through its tokens, and the depth test keeps the nested names
                    // from matching.
                    default:
                        break;
                }
            }
        }

        // Presence is checked before nullness, so an omitted content gives ArgumentException while
        // "content": null gives ArgumentNullException.
        if (!content.IsSet)
            throw new ArgumentException("Property is required for class UpdateFileOptions.", nameof(content));

        if (!sha.IsSet)
            throw new ArgumentException("Property is required for class UpdateFileOptions.", nameof(sha));

        if (content.IsSet && content.Value == null)
            throw new ArgumentNullException(nameof(content), "Property is not nullable for class UpdateFileOptions.");

        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class UpdateFileOptions.");

        // Optional properties may be omitted, but when present none of them may be null, signoff
        // included.
        if (author.IsSet && author.Value == null)
            throw new ArgumentNullException(nameof(author), "Property is not nullable for class UpdateFileOptions.");

        if (branch.IsSet && branch.Value == null)
            throw new ArgumentNullException(nameof(branch), "Property is not nullable for class UpdateFileOptions.");

        if (committer.IsSet && committer.Value == null)
            throw new ArgumentNullException(nameof(committer), "Property is not nullable for class UpdateFileOptions.");

        if (dates.IsSet && dates.Value == null)
            throw new ArgumentNullException(nameof(dates), "Property is not nullable for class UpdateFileOptions.");

        if (fromPath.IsSet && fromPath.Value == null)
            throw new ArgumentNullException(nameof(fromPath), "Property is not nullable for class UpdateFileOptions.");

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class UpdateFileOptions.");

        if (newBranch.IsSet && newBranch.Value == null)
            throw new ArgumentNullException(nameof(newBranch), "Property is not nullable for class UpdateFileOptions.");

        if (signoff.IsSet && signoff.Value == null)
            throw new ArgumentNullException(nameof(signoff), "Property is not nullable for class UpdateFileOptions.");

        // The optional Options are passed through exactly as read. This keeps the record of which
        // properties were present, so Write later emits exactly those.
        return new UpdateFileOptions(content.Value!, sha.Value!, author, branch, committer, dates, fromPath, message, newBranch, signoff);
    }

    /// <summary>
    /// Serializes a <see cref="UpdateFileOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateFileOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, UpdateFileOptions updateFileOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // The object delimiters are written here and the fields by WriteProperties. Because it is
        // public and writes only fields, a caller can also use it to add these fields to an object
        // that the caller opened.
        WriteProperties(writer, updateFileOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="UpdateFileOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateFileOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, UpdateFileOptions updateFileOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before any property is written. Content and Sha have no Option, so
        // they must be non-null on every write.
        if (updateFileOptions.Content == null)
            throw new ArgumentNullException(nameof(updateFileOptions.Content), "Property is required for class UpdateFileOptions.");

        if (updateFileOptions.Sha == null)
            throw new ArgumentNullException(nameof(updateFileOptions.Sha), "Property is required for class UpdateFileOptions.");

        // An optional property that is set must hold a value, while an unset one is skipped
        // without any check.
        if (updateFileOptions.AuthorOption.IsSet && updateFileOptions.Author == null)
            throw new ArgumentNullException(nameof(updateFileOptions.Author), "Property is required for class UpdateFileOptions.");

        if (updateFileOptions.BranchOption.IsSet && updateFileOptions.Branch == null)
            throw new ArgumentNullException(nameof(updateFileOptions.Branch), "Property is required for class UpdateFileOptions.");

        if (updateFileOptions.CommitterOption.IsSet && updateFileOptions.Committer == null)
            throw new ArgumentNullException(nameof(updateFileOptions.Committer), "Property is required for class UpdateFileOptions.");

        if (updateFileOptions.DatesOption.IsSet && updateFileOptions.Dates == null)
            throw new ArgumentNullException(nameof(updateFileOptions.Dates), "Property is required for class UpdateFileOptions.");

        if (updateFileOptions.FromPathOption.IsSet && updateFileOptions.FromPath == null)
            throw new ArgumentNullException(nameof(updateFileOptions.FromPath), "Property is required for class UpdateFileOptions.");

        if (updateFileOptions.MessageOption.IsSet && updateFileOptions.Message == null)
            throw new ArgumentNullException(nameof(updateFileOptions.Message), "Property is required for class UpdateFileOptions.");

        if (updateFileOptions.NewBranchOption.IsSet && updateFileOptions.NewBranch == null)
            throw new ArgumentNullException(nameof(updateFileOptions.NewBranch), "Property is required for class UpdateFileOptions.");

        // Fields are written in a fixed order: the two required strings first, then the optional
        // ones in declaration order.
        writer.WriteString("content", updateFileOptions.Content);

        writer.WriteString("sha", updateFileOptions.Sha);

        if (updateFileOptions.AuthorOption.IsSet)
        {
            writer.WritePropertyName("author");
            // Identity goes through JsonSerializer with the caller's options, so any converter
            // registered there for Identity controls this part of the output.
            JsonSerializer.Serialize(writer, updateFileOptions.Author, jsonSerializerOptions);
        }

        // Only set optional properties are written, so an Option left at default produces no key
        // at all rather than a null.
        if (updateFileOptions.BranchOption.IsSet)
            writer.WriteString("branch", updateFileOptions.Branch);

        if (updateFileOptions.CommitterOption.IsSet)
        {
            writer.WritePropertyName("committer");
            JsonSerializer.Serialize(writer, updateFileOptions.Committer, jsonSerializerOptions);
        }

        if (updateFileOptions.DatesOption.IsSet)
        {
            writer.WritePropertyName("dates");
            JsonSerializer.Serialize(writer, updateFileOptions.Dates, jsonSerializerOptions);
        }

        if (updateFileOptions.FromPathOption.IsSet)
            writer.WriteString("from_path", updateFileOptions.FromPath);

        if (updateFileOptions.MessageOption.IsSet)
            writer.WriteString("message", updateFileOptions.Message);

        if (updateFileOptions.NewBranchOption.IsSet)
            writer.WriteString("new_branch", updateFileOptions.NewBranch);

        if (updateFileOptions.SignoffOption.IsSet)
            writer.WriteBoolean("signoff", updateFileOptions.SignoffOption.Value!.Value);
    }
}
