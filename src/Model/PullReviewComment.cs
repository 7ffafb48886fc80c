/*
 * Models a pull request review comment and converts it to and from JSON with System.Text.Json.
 * Each of its fifteen properties is stored in a Client.Option, which records whether the property
 * was given at all, separately from its value. The converter's Read walks the object's tokens and
 * stores each known member in a local Option. It then rejects any member that arrived as JSON null
 * and passes all the Options to the constructor. Write checks set reference properties for null,
 * then emits only the set properties in a fixed order. Public setters wrap each assigned value in
 * a new Option, so assigning a property, even null, marks it set for Write.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mivaza.Net.Model
{ 
    /// <summary>
    /// PullReviewComment represents a comment on a pull request review
    /// </summary>
    public partial class PullReviewComment : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PullReviewComment" /> class.
        /// </summary>
        /// <param name="body">body</param>
        /// <param name="commitId">commitId</param>
        /// <param name="createdAt">createdAt</param>
        /// <param name="diffHunk">diffHunk</param>
        /// <param name="htmlUrl">htmlUrl</param>
        /// <param name="id">id</param>
        /// <param name="originalCommitId">originalCommitId</param>
        /// <param name="originalPosition">originalPosition</param>
        /// <param name="path">path</param>
        /// <param name="position">position</param>
        /// <param name="pullRequestReviewId">pullRequestReviewId</param>
        /// <param name="pullRequestUrl">pullRequestUrl</param>
        /// <param name="resolver">resolver</param>
        /// <param name="updatedAt">updatedAt</param>
        /// <param name="user">user</param>
        [JsonConstructor]
        public PullReviewComment(Client.Option<string> body = default, Client.Option<string> commitId = default, Client.Option<DateTime?> createdAt = default, Client.Option<string> diffHunk = default, Client.Option<string> htmlUrl = default, Client.Option<long?> id = default, Client.Option<string> originalCommitId = default, Client.Option<int?> originalPosition = default, Client.Option<string> path = default, Client.Option<int?> position = default, Client.Option<long?> pullRequestReviewId = default, Client.Option<string> pullRequestUrl = default, Client.Option<User> resolver = default, Client.Option<DateTime?> updatedAt = default, Client.Option<User> user = default)
        {
            // The Options are stored as passed rather than through the public setters. A parameter
            // left at its default keeps the default Option, which the converter's IsSet checks
            // treat as not given. The setters, by contrast, would mark the property set. This lets
            // Read pass absent JSON members straight through as unset.
            BodyOption = body;
            CommitIdOption = commitId;
            CreatedAtOption = createdAt;
            DiffHunkOption = diffHunk;
            HtmlUrlOption = htmlUrl;
            IdOption = id;
            OriginalCommitIdOption = originalCommitId;
            OriginalPositionOption = originalPosition;
            PathOption = path;
            PositionOption = position;
            PullRequestReviewIdOption = pullRequestReviewId;
            PullRequestUrlOption = pullRequestUrl;
            ResolverOption = resolver;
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
        /// Used to track the state of CommitId
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> CommitIdOption { get; private set; }

        /// <summary>
        /// Gets or Sets CommitId
        /// </summary>
        [JsonPropertyName("commit_id")]
        public string CommitId { get { return this.CommitIdOption; } set { this.CommitIdOption = new(value); } }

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
        /// Used to track the state of DiffHunk
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> DiffHunkOption { get; private set; }

        /// <summary>
        /// Gets or Sets DiffHunk
        /// </summary>
        [JsonPropertyName("diff_hunk")]
        public string DiffHunk { get { return this.DiffHunkOption; } set { this.DiffHunkOption = new(value); } }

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
        /// Used to track the state of OriginalCommitId
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> OriginalCommitIdOption { get; private set; }

        /// <summary>
        /// Gets or Sets OriginalCommitId
        /// </summary>
        [JsonPropertyName("original_commit_id")]
        public string OriginalCommitId { get { return this.OriginalCommitIdOption; } set { this.OriginalCommitIdOption = new(value); } }

        /// <summary>
        /// Used to track the state of OriginalPosition
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<int?> OriginalPositionOption { get; private set; }

        /// <summary>
        /// Gets or Sets OriginalPosition
        /// </summary>
        [JsonPropertyName("original_position")]
        public int? OriginalPosition { get { return this.OriginalPositionOption; } set { this.OriginalPositionOption = new(value); } }

        /// <summary>
        /// Used to track the state of Path
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> PathOption { get; private set; }

        /// <summary>
        /// Gets or Sets Path
        /// </summary>
        [JsonPropertyName("path")]
        public string Path { get { return this.PathOption; } set { this.PathOption = new(value); } }

        /// <summary>
        /// Used to track the state of Position
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<int?> PositionOption { get; private set; }

        /// <summary>
        /// Gets or Sets Position
        /// </summary>
        [JsonPropertyName("position")]
        public int? Position { get { return this.PositionOption; } set { this.PositionOption = new(value); } }

        /// <summary>
        /// Used to track the state of PullRequestReviewId
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> PullRequestReviewIdOption { get; private set; }

        /// <summary>
        /// Gets or Sets PullRequestReviewId
        /// </summary>
        [JsonPropertyName("pull_request_review_id")]
        public long? PullRequestReviewId { get { return this.PullRequestReviewIdOption; } set { this.PullRequestReviewIdOption = new(value); } }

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
        /// Used to track the state of Resolver
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<User> ResolverOption { get; private set; }

        /// <summary>
        /// Gets or Sets Resolver
        /// </summary>
        [JsonPropertyName("resolver")]
        public User Resolver { get { return this.ResolverOption; } set { this.ResolverOption = new(value); } }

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
            // Builds one line per property in declaration order. StringBuilder.Append of a null
            // string, or of a null nullable boxed to object, appends nothing, so an unset or null
            // property shows an empty value after its colon.
            StringBuilder sb = new StringBuilder();
            sb.Append("class PullReviewComment {\n");
            sb.Append("  Body: ").Append(Body).Append("\n");
            sb.Append("  CommitId: ").Append(CommitId).Append("\n");
            // The dates go through Append(object), which uses DateTime.ToString with the current
            // culture, not the converter's CreatedAtFormat or UpdatedAtFormat.
            sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
            sb.Append("  DiffHunk: ").Append(DiffHunk).Append("\n");
            sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  OriginalCommitId: ").Append(OriginalCommitId).Append("\n");
            sb.Append("  OriginalPosition: ").Append(OriginalPosition).Append("\n");
            sb.Append("  Path: ").Append(Path).Append("\n");
            sb.Append("  Position: ").Append(Position).Append("\n");
            sb.Append("  PullRequestReviewId: ").Append(PullRequestReviewId).Append("\n");
            sb.Append("  PullRequestUrl: ").Append(PullRequestUrl).Append("\n");
            // Resolver and User are appended through their own ToString, so nested output follows
            // the User type's format.
            sb.Append("  Resolver: ").Append(Resolver).Append("\n");
            sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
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
            // Yields an empty sequence, so DataAnnotations validation reports no errors for this
            // type whatever its property values are.
            yield break;
        }
    }

    /// <summary>
    /// System.Text.Json converter for PullReviewComment that maps the snake_case JSON names to the
    /// Option-backed properties by hand; the two static date formats are used only by Write and are
    /// shared by every instance.
    /// </summary>
    public class PullReviewCommentJsonConverter : JsonConverter<PullReviewComment>
    {
        /// <summary>
        /// Format to use for CreatedAt
        /// </summary>
        public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
        /// <summary>
        /// Format to use for UpdatedAt
        /// </summary>
        public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Returns a PullReviewComment from Json.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="JsonException"></exception>
        public override PullReviewComment Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the starting token. The loop stops at the matching end token back at this
            // depth, and only property names exactly one level deeper belong to this object. For a
            // top-level object, the start is at depth 0 and its property names at depth 1.
            int currentDepth = utf8JsonReader.CurrentDepth;
            
            // Anything other than an object or array start, such as a JSON null, number or string,
            // throws JsonException before any token is consumed.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();
            
            // Remembered so the loop ends only on the end token of the same kind as the start.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;
            
            // Each local stays at its default Option unless its member appears in the JSON. The
            // constructor call at the end passes them all, so absent members arrive unset.
            Client.Option<string?> body = default;
            Client.Option<string?> commitId = default;
            Client.Option<DateTime?> createdAt = default;
            Client.Option<string?> diffHunk = default;
            Client.Option<string?> htmlUrl = default;
            Client.Option<long?> id = default;
            Client.Option<string?> originalCommitId = default;
            Client.Option<int?> originalPosition = default;
            Client.Option<string?> path = default;
            Client.Option<int?> position = default;
            Client.Option<long?> pullRequestReviewId = default;
            Client.Option<string?> pullRequestUrl = default;
            Client.Option<User?> resolver = default;
            Client.Option<DateTime?> updatedAt = default;
            Client.Option<User?> user = default;
            
            // Reads token by token until the end of this value. Tokens inside unknown nested
            // values are read one at a time here, and their property names are ignored because
            // they sit deeper than currentDepth + 1.
            while (utf8JsonReader.Read())
            {
                // An EndObject that closes a nested object has a greater depth, so it does not
                // stop the loop; only the one at currentDepth does.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;
                
                // When started on an array, an element object's property names sit two levels
                // below currentDepth. None of them passes the depth check below, so the result has
                // every property unset.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    // The switch compares this name ordinally and case-sensitively, so a member
                    // named "Body" does not match "body" and is skipped.
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the name onto its value token. Cases that call
                    // JsonSerializer.Deserialize leave the reader on the value's last token, so
                    // the next loop Read moves past the whole nested value.
                    utf8JsonReader.Read();

                    // Unknown names fall to default and are skipped. A repeated name overwrites
                    // the earlier local, so the last occurrence wins.
                    switch (propertyName)
                    {
                        case "body":
                            // GetString returns null for a JSON null, giving a set Option that
                            // holds null, which the checks after the loop reject. A number,
                            // boolean or object token makes GetString throw instead.
                            body = new Client.Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "commit_id":
                            commitId = new Client.Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "created_at":
                            // Deserializes into a non-nullable DateTime through the supplied
                            // options, so parsing follows the serializer's DateTime handling
                            // rather than CreatedAtFormat.
                            createdAt = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "diff_hunk":
                            diffHunk = new Client.Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "html_url":
                            htmlUrl = new Client.Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "id":
                            // A JSON null is stored as a set Option holding null so the later
                            // check can reject it. Otherwise GetInt64 reads the number and throws
                            // if it is not an integer that fits in a long.
                            id = utf8JsonReader.TokenType == JsonTokenType.Null ? new Client.Option<long?>(null) : new Client.Option<long?>(utf8JsonReader.GetInt64());
                            break;
                        case "original_commit_id":
                            originalCommitId = new Client.Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "original_position":
                            // Same pattern as id but read as int. A number outside the Int32 range
                            // throws rather than being truncated; for example, 2147483648 fails
                            // here although it would fit the long fields.
                            originalPosition = utf8JsonReader.TokenType == JsonTokenType.Null ? new Client.Option<int?>(null) : new Client.Option<int?>(utf8JsonReader.GetInt32());
                            break;
                        case "path":
                            path = new Client.Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "position":
                            position = utf8JsonReader.TokenType == JsonTokenType.Null ? new Client.Option<int?>(null) : new Client.Option<int?>(utf8JsonReader.GetInt32());
                            break;
                        case "pull_request_review_id":
                            // Read as a long, like id, so review ids up to Int64.MaxValue are
                            // accepted.
                            pullRequestReviewId = utf8JsonReader.TokenType == JsonTokenType.Null ? new Client.Option<long?>(null) : new Client.Option<long?>(utf8JsonReader.GetInt64());
                            break;
                        case "pull_request_url":
                            pullRequestUrl = new Client.Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "resolver":
                            // Deserializes the nested object with the same options. Under the
                            // serializer's default null handling, a JSON null yields a null User,
                            // which the check after the loop turns into ArgumentNullException.
                            resolver = new Client.Option<User?>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "updated_at":
                            updatedAt = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "user":
                            // Handled exactly like resolver, through the same options.
                            user = new Client.Option<User?>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }


            // Each member must be either absent or non-null. One present as JSON null throws
            // ArgumentNullException, not JsonException, with the local's name such as body as the
            // parameter name.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body), "Property is not nullable for class PullReviewComment.");

            if (commitId.IsSet && commitId.Value == null)
                throw new ArgumentNullException(nameof(commitId), "Property is not nullable for class PullReviewComment.");

            if (createdAt.IsSet && createdAt.Value == null)
                throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class PullReviewComment.");

            if (diffHunk.IsSet && diffHunk.Value == null)
                throw new ArgumentNullException(nameof(diffHunk), "Property is not nullable for class PullReviewComment.");

            if (htmlUrl.IsSet && htmlUrl.Value == null)
                throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class PullReviewComment.");

            // For the numeric members, the explicit JSON null branch in the switch is the only way
            // a set Option can hold null and reach this throw.
            if (id.IsSet && id.Value == null)
                throw new ArgumentNullException(nameof(id), "Property is not nullable for class PullReviewComment.");

            if (originalCommitId.IsSet && originalCommitId.Value == null)
                throw new ArgumentNullException(nameof(originalCommitId), "Property is not nullable for class PullReviewComment.");

            if (originalPosition.IsSet && originalPosition.Value == null)
                throw new ArgumentNullException(nameof(originalPosition), "Property is not nullable for class PullReviewComment.");

            if (path.IsSet && path.Value == null)
                throw new ArgumentNullException(nameof(path), "Property is not nullable for class PullReviewComment.");

            if (position.IsSet && position.Value == null)
                throw new ArgumentNullException(nameof(position), "Property is not nullable for class PullReviewComment.");

            if (pullRequestReviewId.IsSet && pullRequestReviewId.Value == null)
                throw new ArgumentNullException(nameof(pullRequestReviewId), "Property is not nullable for class PullReviewComment.");

            if (pullRequestUrl.IsSet && pullRequestUrl.Value == null)
                throw new ArgumentNullException(nameof(pullRequestUrl), "Property is not nullable for class PullReviewComment.");

            if (resolver.IsSet && resolver.Value == null)
                throw new ArgumentNullException(nameof(resolver), "Property is not nullable for class PullReviewComment.");

            if (updatedAt.IsSet && updatedAt.Value == null)
                throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class PullReviewComment.");

            if (user.IsSet && user.Value == null)
                throw new ArgumentNullException(nameof(user), "Property is not nullable for class PullReviewComment.");

            // Arguments follow the constructor's positional order. Swapping two of the same type,
            // such as commitId and originalCommitId, would compile and silently assign values to
            // the wrong properties.
            return new PullReviewComment(body, commitId, createdAt, diffHunk, htmlUrl, id, originalCommitId, originalPosition, path, position, pullRequestReviewId, pullRequestUrl, resolver, updatedAt, user);
        }

        /// <summary>
        /// Serializes a PullReviewComment.
        /// </summary>
        public override void Write(Utf8JsonWriter writer, PullReviewComment pullReviewComment, JsonSerializerOptions jsonSerializerOptions)
        {
            // Writes the braces and delegates the members to WriteProperties, so a null-check
            // failure there throws after the opening brace is already in the writer.
            writer.WriteStartObject();

            WriteProperties(writer, pullReviewComment, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of PullReviewComment.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public void WriteProperties(Utf8JsonWriter writer, PullReviewComment pullReviewComment, JsonSerializerOptions jsonSerializerOptions)
        {
            
            // The null checks for set reference-typed properties all run before any property is
            // written. A property assigned null through its setter triggers a throw here, while an
            // unset one is simply skipped later.
            if (pullReviewComment.BodyOption.IsSet && pullReviewComment.Body == null)
                throw new ArgumentNullException(nameof(pullReviewComment.Body), "Property is required for class PullReviewComment.");
            
            if (pullReviewComment.CommitIdOption.IsSet && pullReviewComment.CommitId == null)
                throw new ArgumentNullException(nameof(pullReviewComment.CommitId), "Property is required for class PullReviewComment.");
            

            if (pullReviewComment.DiffHunkOption.IsSet && pullReviewComment.DiffHunk == null)
                throw new ArgumentNullException(nameof(pullReviewComment.DiffHunk), "Property is required for class PullReviewComment.");
            
            if (pullReviewComment.HtmlUrlOption.IsSet && pullReviewComment.HtmlUrl == null)
                throw new ArgumentNullException(nameof(pullReviewComment.HtmlUrl), "Property is required for class PullReviewComment.");
            

            if (pullReviewComment.OriginalCommitIdOption.IsSet && pullReviewComment.OriginalCommitId == null)
                throw new ArgumentNullException(nameof(pullReviewComment.OriginalCommitId), "Property is required for class PullReviewComment.");
            
            if (pullReviewComment.PathOption.IsSet && pullReviewComment.Path == null)
                throw new ArgumentNullException(nameof(pullReviewComment.Path), "Property is required for class PullReviewComment.");
            
            if (pullReviewComment.PullRequestUrlOption.IsSet && pullReviewComment.PullRequestUrl == null)
                throw new ArgumentNullException(nameof(pullReviewComment.PullRequestUrl), "Property is required for class PullReviewComment.");

            if (pullReviewComment.ResolverOption.IsSet && pullReviewComment.Resolver == null)
                throw new ArgumentNullException(nameof(pullReviewComment.Resolver), "Property is required for class PullReviewComment.");

            if (pullReviewComment.UserOption.IsSet && pullReviewComment.User == null)
                throw new ArgumentNullException(nameof(pullReviewComment.User), "Property is required for class PullReviewComment.");

            // Each property is written only when its Option is set. The output therefore holds
            // exactly the properties that were read or assigned, in this fixed order regardless of
            // the order in the input.
            if (pullReviewComment.BodyOption.IsSet)
                writer.WriteString("body", pullReviewComment.Body);

            if (pullReviewComment.CommitIdOption.IsSet)
                writer.WriteString("commit_id", pullReviewComment.CommitId);

            // Writes the date as a string using the static CreatedAtFormat with the invariant
            // culture: seven fractional-second digits, and K adds Z for a UTC value, the offset
            // for a Local one and nothing for an Unspecified one. Changing the static property
            // changes the output of every converter.
            if (pullReviewComment.CreatedAtOption.IsSet)
                writer.WriteString("created_at", pullReviewComment.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (pullReviewComment.DiffHunkOption.IsSet)
                writer.WriteString("diff_hunk", pullReviewComment.DiffHunk);

            if (pullReviewComment.HtmlUrlOption.IsSet)
                writer.WriteString("html_url", pullReviewComment.HtmlUrl);

            if (pullReviewComment.IdOption.IsSet)
                writer.WriteNumber("id", pullReviewComment.IdOption.Value!.Value);

            if (pullReviewComment.OriginalCommitIdOption.IsSet)
                writer.WriteString("original_commit_id", pullReviewComment.OriginalCommitId);

            // original_position and position are written from int values, and id and
            // pull_request_review_id from long values, matching the widths Read accepts.
            if (pullReviewComment.OriginalPositionOption.IsSet)
                writer.WriteNumber("original_position", pullReviewComment.OriginalPositionOption.Value!.Value);

            if (pullReviewComment.PathOption.IsSet)
                writer.WriteString("path", pullReviewComment.Path);

            if (pullReviewComment.PositionOption.IsSet)
                writer.WriteNumber("position", pullReviewComment.PositionOption.Value!.Value);

            if (pullReviewComment.PullRequestReviewIdOption.IsSet)
                writer.WriteNumber("pull_request_review_id", pullReviewComment.PullRequestReviewIdOption.Value!.Value);

            if (pullReviewComment.PullRequestUrlOption.IsSet)
                writer.WriteString("pull_request_url", pullReviewComment.PullRequestUrl);

            // Nested objects are written by naming the property and then serializing the User with
            // the same options, so whatever User handling those options carry produces the value.
            if (pullReviewComment.ResolverOption.IsSet)
            {
                writer.WritePropertyName("resolver");
                JsonSerializer.Serialize(writer, pullReviewComment.Resolver, jsonSerializerOptions);
            }
            // Uses UpdatedAtFormat, which can be changed independently of CreatedAtFormat even
            // though both start with the same pattern.
            if (pullReviewComment.UpdatedAtOption.IsSet)
                writer.WriteString("updated_at", pullReviewComment.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (pullReviewComment.UserOption.IsSet)
            {
                writer.WritePropertyName("user");
                JsonSerializer.Serialize(writer, pullReviewComment.User, jsonSerializerOptions);
            }
        }
    }
}
