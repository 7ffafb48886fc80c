/*
 * Holds the request body for creating a file, with a required content string and optional author,
 * branch, committer, dates, message, new branch and signoff fields, and converts it to and from
 * JSON. Each optional field lives in a Client.Option wrapper whose IsSet flag records whether a
 * value was given, so a field that was never set is left out of the JSON instead of being written
 * as null. Read walks the tokens of one JSON object, fills a local Option per recognised property
 * name, requires content, rejects set fields holding null, and builds the instance through the
 * constructor. Write opens an object and hands off to WriteProperties, which runs its null checks
 * and then writes content followed by each set field.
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
/// CreateFileOptions options for creating files
/// </summary>
public partial class CreateFileOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateFileOptions" /> class.
    /// </summary>
    /// <param name="content">content</param>
    /// <param name="author">author</param>
    /// <param name="branch">branch</param>
    /// <param name="committer">committer</param>
    /// <param name="dates">dates</param>
    /// <param name="message">message</param>
    /// <param name="newBranch">newBranch</param>
    /// <param name="signoff">signoff</param>
    [JsonConstructor]
    public CreateFileOptions(string content, Client.Option<Identity> author = default, Client.Option<string> branch = default, Client.Option<Identity> committer = default, Client.Option<CommitDateOptions> dates = default, Client.Option<string> message = default, Client.Option<string> newBranch = default, Client.Option<bool?> signoff = default)
    {
        // Content is stored as a plain string, while every other argument keeps the Option it was
        // given, so an argument left at default stays unset and WriteProperties omits it.
        Content = content;
        AuthorOption = author;
        BranchOption = branch;
        CommitterOption = committer;
        DatesOption = dates;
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
        // Uses StringBuilder.Append, which adds nothing for a null value, so an unset or null
        // field prints as its label followed by an empty value; Author, Committer and Dates appear
        // through their own ToString.
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateFileOptions {\n");
        sb.Append("  Content: ").Append(Content).Append("\n");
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
        // Yields no results, so data-annotation validation always passes for this type; the
        // required and non-null rules are enforced only by the JSON converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateFileOptions" />
/// </summary>
public class CreateFileOptionsJsonConverter : JsonConverter<CreateFileOptions>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateFileOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateFileOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; this object's own property names sit one level deeper, and
        // the loop stops only at a closing token back at this depth, so closing tokens of nested
        // values do not end it early.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // The reader must already be on the opening token of the value; any other token, such as a
        // bare string or a JSON null, throws JsonException before anything is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // A default Option is unset and stays unset unless its property appears; if a property
        // appears twice, the later value replaces the earlier one.
        Client.Option<string> content = default;
        Client.Option<Identity> author = default;
        Client.Option<string> branch = default;
        Client.Option<Identity> committer = default;
        Client.Option<CommitDateOptions> dates = default;
        Client.Option<string> message = default;
        Client.Option<string> newBranch = default;
        Client.Option<bool?> signoff = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names at exactly one level below the start are matched, so names inside a
            // nested value are ignored, and the value of an unknown property is simply read past
            // token by token.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Advances from the property name to its value token, which the switch below then
                // reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "content":
                        // GetString returns null for a JSON null, which still marks the field as
                        // set and is rejected by the null checks after the loop; a number or other
                        // non-string token makes GetString throw.
                        content = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "author":
                        // Deserialize reads the whole nested object and leaves the reader on its
                        // closing brace, so the loop's next Read continues with the following
                        // property.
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
                        // A JSON null becomes a set Option holding null, later rejected by the
                        // signoff check; only true or false pass, since GetBoolean throws on any
                        // other token.
                        signoff = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        // A missing content field raises ArgumentException rather than JsonException; for example
        // {"message":"m"} fails here with the parameter name content.
        if (!content.IsSet)
            throw new ArgumentException("Property is required for class CreateFileOptions.", nameof(content));

        // Catches content present but null, as in {"content":null}, which the switch recorded as
        // set with a null value.
        if (content.IsSet && content.Value == null)
            throw new ArgumentNullException(nameof(content), "Property is not nullable for class CreateFileOptions.");

        // Each optional field may be absent, but once present it must carry a non-null value; an
        // explicit null fails the matching check with ArgumentNullException.
        if (author.IsSet && author.Value == null)
            throw new ArgumentNullException(nameof(author), "Property is not nullable for class CreateFileOptions.");

        if (branch.IsSet && branch.Value == null)
            throw new ArgumentNullException(nameof(branch), "Property is not nullable for class CreateFileOptions.");

        if (committer.IsSet && committer.Value == null)
            throw new ArgumentNullException(nameof(committer), "Property is not nullable for class CreateFileOptions.");

        if (dates.IsSet && dates.Value == null)
            throw new ArgumentNullException(nameof(dates), "Property is not nullable for class CreateFileOptions.");

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class CreateFileOptions.");

        if (newBranch.IsSet && newBranch.Value == null)
            throw new ArgumentNullException(nameof(newBranch), "Property is not nullable for class CreateFileOptions.");

        if (signoff.IsSet && signoff.Value == null)
            throw new ArgumentNullException(nameof(signoff), "Property is not nullable for class CreateFileOptions.");

        // Content is passed as its unwrapped string, while the other fields go through as Options
        // so their set or unset state carries into the new instance.
        return new CreateFileOptions(content.Value!, author, branch, committer, dates, message, newBranch, signoff);
    }

    /// <summary>
    /// Serializes a <see cref="CreateFileOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createFileOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateFileOptions createFileOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write adds only the enclosing braces; WriteProperties can also be called on its own to
        // put these fields into an object the caller has already opened.
        writer.WriteStartObject();

        WriteProperties(writer, createFileOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateFileOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createFileOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateFileOptions createFileOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before any property is written, so a bad instance throws with none
        // of its fields emitted; content must be non-null whether or not it was set explicitly.
        if (createFileOptions.Content == null)
            throw new ArgumentNullException(nameof(createFileOptions.Content), "Property is required for class CreateFileOptions.");

        // An optional field that was set but holds null is rejected; a field that was never set
        // passes and is skipped further down.
        if (createFileOptions.AuthorOption.IsSet && createFileOptions.Author == null)
            throw new ArgumentNullException(nameof(createFileOptions.Author), "Property is required for class CreateFileOptions.");

        if (createFileOptions.BranchOption.IsSet && createFileOptions.Branch == null)
            throw new ArgumentNullException(nameof(createFileOptions.Branch), "Property is required for class CreateFileOptions.");

        if (createFileOptions.CommitterOption.IsSet && createFileOptions.Committer == null)
            throw new ArgumentNullException(nameof(createFileOptions.Committer), "Property is required for class CreateFileOptions.");

        if (createFileOptions.DatesOption.IsSet && createFileOptions.Dates == null)
            throw new ArgumentNullException(nameof(createFileOptions.Dates), "Property is required for class CreateFileOptions.");

        if (createFileOptions.MessageOption.IsSet && createFileOptions.Message == null)
            throw new ArgumentNullException(nameof(createFileOptions.Message), "Property is required for class CreateFileOptions.");

        if (createFileOptions.NewBranchOption.IsSet && createFileOptions.NewBranch == null)
            throw new ArgumentNullException(nameof(createFileOptions.NewBranch), "Property is required for class CreateFileOptions.");

        // Content is written on every call, ahead of the optional fields, which follow in a fixed
        // order.
        writer.WriteString("content", createFileOptions.Content);

        // Nested objects go through JsonSerializer with the caller's options, so whatever
        // converters and settings those options carry also apply to the author value.
        if (createFileOptions.AuthorOption.IsSet)
        {
            writer.WritePropertyName("author");
            JsonSerializer.Serialize(writer, createFileOptions.Author, jsonSerializerOptions);
        }

        // Plain string fields are written only when their Option is set; an unset branch produces
        // no "branch" key at all rather than a null one.
        if (createFileOptions.BranchOption.IsSet)
            writer.WriteString("branch", createFileOptions.Branch);

        if (createFileOptions.CommitterOption.IsSet)
        {
            writer.WritePropertyName("committer");
            JsonSerializer.Serialize(writer, createFileOptions.Committer, jsonSerializerOptions);
        }

        // Dates follows the same pattern as author and committer, using a property name plus a
        // nested serializer call because the value is an object, not a string.
        if (createFileOptions.DatesOption.IsSet)
        {
            writer.WritePropertyName("dates");
            JsonSerializer.Serialize(writer, createFileOptions.Dates, jsonSerializerOptions);
        }

        if (createFileOptions.MessageOption.IsSet)
            writer.WriteString("message", createFileOptions.Message);

        if (createFileOptions.NewBranchOption.IsSet)
            writer.WriteString("new_branch", createFileOptions.NewBranch);

        // Signoff is written as a JSON true or false literal, and only when its Option is set, so
        // an unset signoff leaves the key out of the output.
        if (createFileOptions.SignoffOption.IsSet)
            writer.WriteBoolean("signoff", createFileOptions.SignoffOption.Value!.Value);
    }
}
