/*
 * Models a comment as a set of optional fields, each held in a Client.Option so that a field
 * missing from JSON can be told apart from one given as null, and converts it to and from JSON by
 * hand. CommentJsonConverter.Read walks the tokens of one object, fills a local Option for each
 * known property, rejects a null for every field except user, then passes all the options to the
 * constructor. Write opens an object and hands off to WriteProperties, which emits only the fields
 * whose Option is set. The public properties read these same Option values, and their setters wrap
 * each new value in a new Option.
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
/// Comment represents a comment on a commit or issue
/// </summary>
public partial class Comment : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Comment" /> class.
    /// </summary>
    /// <param name="body">body</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="id">id</param>
    /// <param name="issueUrl">issueUrl</param>
    /// <param name="pullRequestUrl">pullRequestUrl</param>
    /// <param name="updatedAt">updatedAt</param>
    /// <param name="user">user</param>
    [JsonConstructor]
    public Comment(Client.Option<string> body = default, Client.Option<DateTime?> createdAt = default, Client.Option<string> htmlUrl = default, Client.Option<long?> id = default, Client.Option<string> issueUrl = default, Client.Option<string> pullRequestUrl = default, Client.Option<DateTime?> updatedAt = default, Client.Option<User> user = default)
    {
        // The options are stored exactly as given, with no null checks, so a caller can build a
        // Comment whose set fields hold null; WriteProperties later refuses that for body,
        // html_url, issue_url and pull_request_url.
        BodyOption = body;
        CreatedAtOption = createdAt;
        HtmlUrlOption = htmlUrl;
        IdOption = id;
        IssueUrlOption = issueUrl;
        PullRequestUrlOption = pullRequestUrl;
        UpdatedAtOption = updatedAt;
        UserOption = user;
    }

    /// <summary>
    /// Used to track the state of Body
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BodyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Body
    /// </summary>
    [JsonPropertyName("body")]
    public string Body { get { return this.BodyOption; } set { this.BodyOption = new(value); } }

    /// <summary>
    /// Used to track the state of CreatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets CreatedAt
    /// </summary>
    [JsonPropertyName("created_at")]
    public DateTime? CreatedAt { get { return this.CreatedAtOption; } set { this.CreatedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of HtmlUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> HtmlUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets HtmlUrl
    /// </summary>
    [JsonPropertyName("html_url")]
    public string HtmlUrl { get { return this.HtmlUrlOption; } set { this.HtmlUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of Id
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> IdOption { get; private set; }

    /// <summary>
    /// Gets or Sets Id
    /// </summary>
    [JsonPropertyName("id")]
    public long? Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

    /// <summary>
    /// Used to track the state of IssueUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> IssueUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets IssueUrl
    /// </summary>
    [JsonPropertyName("issue_url")]
    public string IssueUrl { get { return this.IssueUrlOption; } set { this.IssueUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of PullRequestUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> PullRequestUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets PullRequestUrl
    /// </summary>
    [JsonPropertyName("pull_request_url")]
    public string PullRequestUrl { get { return this.PullRequestUrlOption; } set { this.PullRequestUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of UpdatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> UpdatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets UpdatedAt
    /// </summary>
    [JsonPropertyName("updated_at")]
    public DateTime? UpdatedAt { get { return this.UpdatedAtOption; } set { this.UpdatedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of User
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<User> UserOption { get; private set; }

    /// <summary>
    /// Gets or Sets User
    /// </summary>
    [JsonPropertyName("user")]
    public User User { get { return this.UserOption; } set { this.UserOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Every field is listed, set or not, one per line; a null or unset field leaves an empty
        // value after its label, because StringBuilder.Append of a null string or a null nullable
        // appends nothing.
        StringBuilder sb = new StringBuilder();
        sb.Append("class Comment {\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  IssueUrl: ").Append(IssueUrl).Append("\n");
        sb.Append("  PullRequestUrl: ").Append(PullRequestUrl).Append("\n");
        sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
        // User goes through Append(object), so the text shown is whatever the User's own ToString
        // returns.
        sb.Append("  User: ").Append(User).Append("\n");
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
        // No results are yielded, so data-annotation validation of a Comment always passes; null
        // checks happen only in the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="Comment" />
/// </summary>
public class CommentJsonConverter : JsonConverter<Comment>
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
    /// Deserializes json to <see cref="Comment" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Comment Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth is taken before any read so that the loop can find the end token closing this
        // object rather than one closing a nested value: if the object starts at depth 0, its own
        // property names sit at depth 1 and the names inside "user" at depth 2.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only an object or array start is accepted; any other token, such as a string or number,
        // raises JsonException before anything is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // The start token decides which end token stops the loop: EndObject for an object,
        // EndArray for an array.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local keeps its default until its property is met, and the checks after the loop
        // rely on IsSet to tell a property that appeared from one that never did, so a missing
        // property stays unset instead of becoming null.
        Client.Option<string> body = default;
        Client.Option<DateTime?> createdAt = default;
        Client.Option<string> htmlUrl = default;
        Client.Option<long?> id = default;
        Client.Option<string> issueUrl = default;
        Client.Option<string> pullRequestUrl = default;
        Client.Option<DateTime?> updatedAt = default;
        Client.Option<User> user = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names one level below the start count; tokens inside nested values that no
            // deserializer call consumed, such as the contents of an unknown property's object,
            // fail this test and the loop simply reads past them.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the name onto its value, so every case below reads the value token.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "body":
                        // GetString returns null for a JSON null, so "body": null gives a set
                        // Option holding null, which the check after the loop turns into
                        // ArgumentNullException; a number here makes GetString throw
                        // InvalidOperationException instead.
                        body = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "created_at":
                        // A JSON null becomes a set Option holding null; any other value is parsed
                        // by JsonSerializer with the caller's options, not with CreatedAtFormat,
                        // which is used only for writing.
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "html_url":
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        // GetInt64 needs a JSON number that fits in a long; a fraction or an
                        // out-of-range value throws FormatException.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "issue_url":
                        issueUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "pull_request_url":
                        pullRequestUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "updated_at":
                        updatedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "user":
                        // The serializer consumes the whole nested object and leaves the reader on
                        // its closing token, so the next Read in the loop lands on the following
                        // property; a JSON null yields a null User, which no later check rejects.
                        user = new Client.Option<User>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unknown names are ignored; their values are not skipped here, but the depth
                    // test keeps any names nested inside them from being read as Comment fields.
                    default:
                        break;
                }
            }
        }

        // Only fields present in the JSON with a null value are refused, user excepted: {"id":
        // null} throws ArgumentNullException naming id, while {} yields a Comment with every field
        // unset.
        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class Comment.");

        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class Comment.");

        if (htmlUrl.IsSet && htmlUrl.Value == null)
            throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class Comment.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Comment.");

        if (issueUrl.IsSet && issueUrl.Value == null)
            throw new ArgumentNullException(nameof(issueUrl), "Property is not nullable for class Comment.");

        if (pullRequestUrl.IsSet && pullRequestUrl.Value == null)
            throw new ArgumentNullException(nameof(pullRequestUrl), "Property is not nullable for class Comment.");

        if (updatedAt.IsSet && updatedAt.Value == null)
            throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class Comment.");

        // The options are passed by position in constructor order, so reordering the constructor's
        // parameters would silently swap fields of the same type, such as htmlUrl and issueUrl.
        return new Comment(body, createdAt, htmlUrl, id, issueUrl, pullRequestUrl, updatedAt, user);
    }

    /// <summary>
    /// Serializes a <see cref="Comment" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="comment"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Comment comment, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write adds only the enclosing braces; WriteProperties is public and writes bare
        // name/value pairs, so a caller can place them inside an object it opened itself.
        writer.WriteStartObject();

        WriteProperties(writer, comment, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Comment" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="comment"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Comment comment, JsonSerializerOptions jsonSerializerOptions)
    {
        // All four null checks run before the first property is written, so a failure leaves none
        // of this Comment's properties in the writer.
        if (comment.BodyOption.IsSet && comment.Body == null)
            throw new ArgumentNullException(nameof(comment.Body), "Property is required for class Comment.");

        if (comment.HtmlUrlOption.IsSet && comment.HtmlUrl == null)
            throw new ArgumentNullException(nameof(comment.HtmlUrl), "Property is required for class Comment.");

        if (comment.IssueUrlOption.IsSet && comment.IssueUrl == null)
            throw new ArgumentNullException(nameof(comment.IssueUrl), "Property is required for class Comment.");

        if (comment.PullRequestUrlOption.IsSet && comment.PullRequestUrl == null)
            throw new ArgumentNullException(nameof(comment.PullRequestUrl), "Property is required for class Comment.");

        // A field is written only when its Option is set; an unset field is left out entirely
        // rather than written as null.
        if (comment.BodyOption.IsSet)
            writer.WriteString("body", comment.Body);

        // Dates are written as strings using the static CreatedAtFormat with invariant culture;
        // the default gives seven fractional-second digits, and K appends "Z" for a UTC value, the
        // offset for a local one and nothing for an unspecified kind.
        if (comment.CreatedAtOption.IsSet)
            writer.WriteString("created_at", comment.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (comment.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", comment.HtmlUrl);

        if (comment.IdOption.IsSet)
            writer.WriteNumber("id", comment.IdOption.Value!.Value);

        if (comment.IssueUrlOption.IsSet)
            writer.WriteString("issue_url", comment.IssueUrl);

        if (comment.PullRequestUrlOption.IsSet)
            writer.WriteString("pull_request_url", comment.PullRequestUrl);

        if (comment.UpdatedAtOption.IsSet)
            writer.WriteString("updated_at", comment.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        // User is the one field written as JSON null: a set Option holding null writes "user":
        // null, otherwise the User is serialized with the same options.
        if (comment.UserOption.IsSet)
            if (comment.UserOption.Value != null)
            {
                writer.WritePropertyName("user");
                JsonSerializer.Serialize(writer, comment.User, jsonSerializerOptions);
            }
            else
                writer.WriteNull("user");
    }
}
