/*
 * Maps an issue record between JSON and a C# object in which each member is held in an Option
 * wrapper that records whether it was supplied. IssueJsonConverter.Read walks one JSON object and
 * fills a local Option for each recognised key. It rejects keys given as JSON null and passes all
 * twenty-five Options positionally to the Issue constructor. Write does the reverse:
 * WriteProperties first checks that no set reference-typed member holds null, then emits only the
 * members whose Option reports IsSet. Date members are written with static format strings shared
 * by every caller of the converter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;
using System.ComponentModel;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// Issue represents an issue in a repository
    /// </summary>
    public partial class Issue : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Issue" /> class.
        /// </summary>
        /// <param name="assets">assets</param>
        /// <param name="assignee">assignee</param>
        /// <param name="assignees">assignees</param>
        /// <param name="body">body</param>
        /// <param name="closedAt">closedAt</param>
        /// <param name="comments">comments</param>
        /// <param name="createdAt">createdAt</param>
        /// <param name="dueDate">dueDate</param>
        /// <param name="htmlUrl">htmlUrl</param>
        /// <param name="id">id</param>
        /// <param name="isLocked">isLocked</param>
        /// <param name="labels">labels</param>
        /// <param name="milestone">milestone</param>
        /// <param name="number">number</param>
        /// <param name="originalAuthor">originalAuthor</param>
        /// <param name="originalAuthorId">originalAuthorId</param>
        /// <param name="pinOrder">pinOrder</param>
        /// <param name="pullRequest">pullRequest</param>
        /// <param name="varRef">varRef</param>
        /// <param name="repository">repository</param>
        /// <param name="state">state</param>
        /// <param name="title">title</param>
        /// <param name="updatedAt">updatedAt</param>
        /// <param name="url">url</param>
        /// <param name="user">user</param>
        [JsonConstructor]
        public Issue(Client.Option<List<Attachment>> assets = default, Client.Option<User> assignee = default, Client.Option<List<User>> assignees = default, Client.Option<string> body = default, Client.Option<DateTime?> closedAt = default, Client.Option<long?> comments = default, Client.Option<DateTime?> createdAt = default, Client.Option<DateTime?> dueDate = default, Client.Option<string> htmlUrl = default, Client.Option<long?> id = default, Client.Option<bool?> isLocked = default, Client.Option<List<Label>> labels = default, Client.Option<Milestone> milestone = default, Client.Option<long?> number = default, Client.Option<string> originalAuthor = default, Client.Option<long?> originalAuthorId = default, Client.Option<long?> pinOrder = default, Client.Option<PullRequestMeta> pullRequest = default, Client.Option<string> varRef = default, Client.Option<RepositoryMeta> repository = default, Client.Option<string> state = default, Client.Option<string> title = default, Client.Option<DateTime?> updatedAt = default, Client.Option<string> url = default, Client.Option<User> user = default)
        {
            // Each argument is stored exactly as given, with no null or presence check, so the
            // Option state that the caller or Read builds is what WriteProperties later tests
            // through IsSet. Arguments left out keep the parameter default. The Option properties
            // have private setters, so after construction the only way to change a member is its
            // plain property, whose setter wraps the new value in a fresh Option.
            AssetsOption = assets;
            AssigneeOption = assignee;
            AssigneesOption = assignees;
            BodyOption = body;
            ClosedAtOption = closedAt;
            CommentsOption = comments;
            CreatedAtOption = createdAt;
            DueDateOption = dueDate;
            HtmlUrlOption = htmlUrl;
            IdOption = id;
            IsLockedOption = isLocked;
            LabelsOption = labels;
            MilestoneOption = milestone;
            NumberOption = number;
            OriginalAuthorOption = originalAuthor;
            OriginalAuthorIdOption = originalAuthorId;
            PinOrderOption = pinOrder;
            PullRequestOption = pullRequest;
            // varRef lands in RefOption, which is serialized under the JSON key ref; Read fills
            // its local of the same name from that key, so keep the three names in step if one
            // changes.
            RefOption = varRef;
            RepositoryOption = repository;
            StateOption = state;
            TitleOption = title;
            UpdatedAtOption = updatedAt;
            UrlOption = url;
            UserOption = user;
        }

        /// <summary>
        /// Used to track the state of Assets
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<Attachment>> AssetsOption { get; private set; }

        /// <summary>
        /// Gets or Sets Assets
        /// </summary>
        [JsonPropertyName("assets")]
        public List<Attachment> Assets { get { return this.AssetsOption; } set { this.AssetsOption = new(value); } }

        /// <summary>
        /// Used to track the state of Assignee
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<User> AssigneeOption { get; private set; }

        /// <summary>
        /// Gets or Sets Assignee
        /// </summary>
        [JsonPropertyName("assignee")]
        public User Assignee { get { return this.AssigneeOption; } set { this.AssigneeOption = new(value); } }

        /// <summary>
        /// Used to track the state of Assignees
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<User>> AssigneesOption { get; private set; }

        /// <summary>
        /// Gets or Sets Assignees
        /// </summary>
        [JsonPropertyName("assignees")]
        public List<User> Assignees { get { return this.AssigneesOption; } set { this.AssigneesOption = new(value); } }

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
        /// Used to track the state of ClosedAt
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<DateTime?> ClosedAtOption { get; private set; }

        /// <summary>
        /// Gets or Sets ClosedAt
        /// </summary>
        [JsonPropertyName("closed_at")]
        public DateTime? ClosedAt { get { return this.ClosedAtOption; } set { this.ClosedAtOption = new(value); } }

        /// <summary>
        /// Used to track the state of Comments
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> CommentsOption { get; private set; }

        /// <summary>
        /// Gets or Sets Comments
        /// </summary>
        [JsonPropertyName("comments")]
        public long? Comments { get { return this.CommentsOption; } set { this.CommentsOption = new(value); } }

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
        /// Used to track the state of DueDate
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<DateTime?> DueDateOption { get; private set; }

        /// <summary>
        /// Gets or Sets DueDate
        /// </summary>
        [JsonPropertyName("due_date")]
        public DateTime? DueDate { get { return this.DueDateOption; } set { this.DueDateOption = new(value); } }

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
        /// Used to track the state of IsLocked
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> IsLockedOption { get; private set; }

        /// <summary>
        /// Gets or Sets IsLocked
        /// </summary>
        [JsonPropertyName("is_locked")]
        public bool? IsLocked { get { return this.IsLockedOption; } set { this.IsLockedOption = new(value); } }

        /// <summary>
        /// Used to track the state of Labels
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<List<Label>> LabelsOption { get; private set; }

        /// <summary>
        /// Gets or Sets Labels
        /// </summary>
        [JsonPropertyName("labels")]
        public List<Label> Labels { get { return this.LabelsOption; } set { this.LabelsOption = new(value); } }

        /// <summary>
        /// Used to track the state of Milestone
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<Milestone> MilestoneOption { get; private set; }

        /// <summary>
        /// Gets or Sets Milestone
        /// </summary>
        [JsonPropertyName("milestone")]
        public Milestone Milestone { get { return this.MilestoneOption; } set { this.MilestoneOption = new(value); } }

        /// <summary>
        /// Used to track the state of Number
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> NumberOption { get; private set; }

        /// <summary>
        /// Gets or Sets Number
        /// </summary>
        [JsonPropertyName("number")]
        public long? Number { get { return this.NumberOption; } set { this.NumberOption = new(value); } }

        /// <summary>
        /// Used to track the state of OriginalAuthor
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> OriginalAuthorOption { get; private set; }

        /// <summary>
        /// Gets or Sets OriginalAuthor
        /// </summary>
        [JsonPropertyName("original_author")]
        public string OriginalAuthor { get { return this.OriginalAuthorOption; } set { this.OriginalAuthorOption = new(value); } }

        /// <summary>
        /// Used to track the state of OriginalAuthorId
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> OriginalAuthorIdOption { get; private set; }

        /// <summary>
        /// Gets or Sets OriginalAuthorId
        /// </summary>
        [JsonPropertyName("original_author_id")]
        public long? OriginalAuthorId { get { return this.OriginalAuthorIdOption; } set { this.OriginalAuthorIdOption = new(value); } }

        /// <summary>
        /// Used to track the state of PinOrder
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> PinOrderOption { get; private set; }

        /// <summary>
        /// Gets or Sets PinOrder
        /// </summary>
        [JsonPropertyName("pin_order")]
        public long? PinOrder { get { return this.PinOrderOption; } set { this.PinOrderOption = new(value); } }

        /// <summary>
        /// Used to track the state of PullRequest
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<PullRequestMeta> PullRequestOption { get; private set; }

        /// <summary>
        /// Gets or Sets PullRequest
        /// </summary>
        [JsonPropertyName("pull_request")]
        public PullRequestMeta PullRequest { get { return this.PullRequestOption; } set { this.PullRequestOption = new(value); } }

        /// <summary>
        /// Used to track the state of Ref
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> RefOption { get; private set; }

        /// <summary>
        /// Gets or Sets Ref
        /// </summary>
        [JsonPropertyName("ref")]
        public string Ref { get { return this.RefOption; } set { this.RefOption = new(value); } }

        /// <summary>
        /// Used to track the state of Repository
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<RepositoryMeta> RepositoryOption { get; private set; }

        /// <summary>
        /// Gets or Sets Repository
        /// </summary>
        [JsonPropertyName("repository")]
        public RepositoryMeta Repository { get { return this.RepositoryOption; } set { this.RepositoryOption = new(value); } }

        /// <summary>
        /// Used to track the state of State
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> StateOption { get; private set; }

        /// <summary>
        /// Gets or Sets State
        /// </summary>
        [JsonPropertyName("state")]
        public string State { get { return this.StateOption; } set { this.StateOption = new(value); } }

        /// <summary>
        /// Used to track the state of Title
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> TitleOption { get; private set; }

        /// <summary>
        /// Gets or Sets Title
        /// </summary>
        [JsonPropertyName("title")]
        public string Title { get { return this.TitleOption; } set { this.TitleOption = new(value); } }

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
        /// Used to track the state of Url
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> UrlOption { get; private set; }

        /// <summary>
        /// Gets or Sets Url
        /// </summary>
        [JsonPropertyName("url")]
        public string Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }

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
            // Builds a readable dump with one line per member, in constructor order, by reading
            // the plain properties. A null member prints as its label followed by nothing, because
            // StringBuilder.Append(object) appends nothing for null.
            StringBuilder sb = new StringBuilder();
            sb.Append("class Issue {\n");
            // List members print through List<T>.ToString, which gives the generic list type name
            // rather than the items, so Assets, Assignees and Labels do not show their contents
            // here.
            sb.Append("  Assets: ").Append(Assets).Append("\n");
            sb.Append("  Assignee: ").Append(Assignee).Append("\n");
            sb.Append("  Assignees: ").Append(Assignees).Append("\n");
            sb.Append("  Body: ").Append(Body).Append("\n");
            // Dates here go through DateTime.ToString with the current culture, so this text can
            // differ between machines and from the invariant-culture strings WriteProperties emits
            // with ClosedAtFormat and its siblings.
            sb.Append("  ClosedAt: ").Append(ClosedAt).Append("\n");
            sb.Append("  Comments: ").Append(Comments).Append("\n");
            sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
            sb.Append("  DueDate: ").Append(DueDate).Append("\n");
            sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  IsLocked: ").Append(IsLocked).Append("\n");
            sb.Append("  Labels: ").Append(Labels).Append("\n");
            sb.Append("  Milestone: ").Append(Milestone).Append("\n");
            sb.Append("  Number: ").Append(Number).Append("\n");
            sb.Append("  OriginalAuthor: ").Append(OriginalAuthor).Append("\n");
            sb.Append("  OriginalAuthorId: ").Append(OriginalAuthorId).Append("\n");
            sb.Append("  PinOrder: ").Append(PinOrder).Append("\n");
            sb.Append("  PullRequest: ").Append(PullRequest).Append("\n");
            sb.Append("  Ref: ").Append(Ref).Append("\n");
            sb.Append("  Repository: ").Append(Repository).Append("\n");
            sb.Append("  State: ").Append(State).Append("\n");
            sb.Append("  Title: ").Append(Title).Append("\n");
            sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
            sb.Append("  Url: ").Append(Url).Append("\n");
            sb.Append("  User: ").Append(User).Append("\n");
            sb.Append("}\n");
            // The closing brace line also ends with a newline, so concatenated dumps each start on
            // their own line.
            return sb.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Yields no results, so DataAnnotations validation of an Issue passes whatever members
            // are set or null; the nullability rules live only in the converter's Read and
            // WriteProperties checks. Because the implementation is explicit, callers reach it
            // only through IValidatableObject, for example via Validator.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="Issue" />
    /// </summary>
    public class IssueJsonConverter : JsonConverter<Issue>
    {
        /// <summary>
        /// Deserializes json to <see cref="Issue"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        public override Issue Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The depth of the opening token is kept so the loop can tell this object's own
            // closing token and direct keys from those of nested values. Example: reading
            // {"id":5,"x":{"id":9}} from depth 0, the outer id name sits at depth 1 and is taken,
            // the inner id sits at depth 2 and is ignored, the inner EndObject at depth 1 does not
            // stop the loop, and only the outer EndObject at depth 0 ends it.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The reader must sit on the value's opening token, which is where System.Text.Json
            // positions it before calling a converter. Anything else, such as a bare string or
            // number where an Issue is expected, is rejected with JsonException before any state
            // is read.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // The opening token type decides which closing token ends the loop below: EndObject
            // for an object and EndArray for an array, each only at the recorded depth.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // There is one local per member, each starting at default. A local is replaced only
            // when its key is met, so keys missing from the JSON reach the constructor in the same
            // state the constructor's own parameter defaults give.
            Option<List<Attachment>?> assets = default;
            Option<User?> assignee = default;
            Option<List<User>?> assignees = default;
            Option<string?> body = default;
            Option<DateTime?> closedAt = default;
            Option<long?> comments = default;
            Option<DateTime?> createdAt = default;
            Option<DateTime?> dueDate = default;
            Option<string?> htmlUrl = default;
            Option<long?> id = default;
            Option<bool?> isLocked = default;
            Option<List<Label>?> labels = default;
            Option<Milestone?> milestone = default;
            Option<long?> number = default;
            Option<string?> originalAuthor = default;
            Option<long?> originalAuthorId = default;
            Option<long?> pinOrder = default;
            Option<PullRequestMeta?> pullRequest = default;
            Option<string?> varRef = default;
            Option<RepositoryMeta?> repository = default;
            Option<string?> state = default;
            Option<string?> title = default;
            Option<DateTime?> updatedAt = default;
            Option<string?> url = default;
            Option<User?> user = default;

            // Each Read advances one token. Values consumed by JsonSerializer.Deserialize leave
            // the reader on their last token, so the next Read moves past them. If Read returns
            // false before the closing token, the loop ends and the Issue is built from the keys
            // seen so far.
            while (utf8JsonReader.Read())
            {
                // Stops at this object's own EndObject; the EndObject of any nested object under
                // an unknown key is at least one level deeper and falls through.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Same stop rule when the value began as an array; arrays nested under unknown
                // keys close at a deeper level and do not end the loop.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only property names that are direct children of the starting token are handled.
                // Names inside the nested values of unknown keys are deeper and are passed over,
                // which is how unknown subtrees get skipped token by token without a separate skip
                // call.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    // The key must be taken before advancing, because once the reader moves to the
                    // value, GetString returns the value's text instead.
                    string? jsonPropertyName = utf8JsonReader.GetString();
                    // Moves onto the value token. The result of Read is not checked, so every case
                    // below starts positioned on the value: a scalar, null, or the opening token
                    // of an object or array.
                    utf8JsonReader.Read();

                    // Keys are matched by exact, case-sensitive string comparison, so options such
                    // as PropertyNameCaseInsensitive or a naming policy do not change which keys
                    // are recognised here. When a key repeats, the later occurrence overwrites the
                    // earlier local.
                    switch (jsonPropertyName)
                    {
                        case "assets":
                            // JsonSerializer.Deserialize reads the whole array with the same
                            // options, so any converters registered there apply to each element. A
                            // JSON null yields a null list, which the check after the loop turns
                            // into ArgumentNullException.
                            assets = new Option<List<Attachment>?>(JsonSerializer.Deserialize<List<Attachment>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "assignee":
                            assignee = new Option<User?>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "assignees":
                            assignees = new Option<List<User>?>(JsonSerializer.Deserialize<List<User>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "body":
                            // GetString returns the text of a string token and null for a null
                            // token, and throws InvalidOperationException for numbers, booleans,
                            // objects or arrays. The null-forgiving mark only silences the
                            // compiler, so a JSON null still reaches the post-loop check.
                            body = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "closed_at":
                            // The date is read as a non-nullable DateTime and then widened to
                            // DateTime?, so the text must be a form the serializer's DateTime
                            // handling accepts. The same pattern repeats for created_at, due_date
                            // and updated_at.
                            closedAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "comments":
                            // A null token becomes a null long? here instead of reaching GetInt64,
                            // and the post-loop check then rejects it with ArgumentNullException.
                            // GetInt64 throws InvalidOperationException for a non-number token
                            // such as the string "5". It throws FormatException for a number that
                            // cannot be held in a long, such as 1.5 or 9223372036854775808.
                            comments = new Option<long?>(JsonTokenType.Null == utf8JsonReader.TokenType ? null : utf8JsonReader.GetInt64());
                            break;
                        case "created_at":
                            createdAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "due_date":
                            dueDate = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "html_url":
                            htmlUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "id":
                            id = new Option<long?>(JsonTokenType.Null == utf8JsonReader.TokenType ? null : utf8JsonReader.GetInt64());
                            break;
                        case "is_locked":
                            // Null is handled the same way as for the numeric members. GetBoolean
                            // accepts only the literal true and false tokens, so a quoted "true"
                            // throws InvalidOperationException.
                            isLocked = new Option<bool?>(JsonTokenType.Null == utf8JsonReader.TokenType ? null : utf8JsonReader.GetBoolean());
                            break;
                        case "labels":
                            labels = new Option<List<Label>?>(JsonSerializer.Deserialize<List<Label>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "milestone":
                            // milestone, pull_request and repository are nested objects handed to
                            // the serializer with the shared options; a JSON null gives null and
                            // is rejected after the loop.
                            milestone = new Option<Milestone?>(JsonSerializer.Deserialize<Milestone>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "number":
                            number = new Option<long?>(JsonTokenType.Null == utf8JsonReader.TokenType ? null : utf8JsonReader.GetInt64());
                            break;
                        case "original_author":
                            originalAuthor = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "original_author_id":
                            originalAuthorId = new Option<long?>(JsonTokenType.Null == utf8JsonReader.TokenType ? null : utf8JsonReader.GetInt64());
                            break;
                        case "pin_order":
                            pinOrder = new Option<long?>(JsonTokenType.Null == utf8JsonReader.TokenType ? null : utf8JsonReader.GetInt64());
                            break;
                        case "pull_request":
                            pullRequest = new Option<PullRequestMeta?>(JsonSerializer.Deserialize<PullRequestMeta>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "ref":
                            varRef = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "repository":
                            repository = new Option<RepositoryMeta?>(JsonSerializer.Deserialize<RepositoryMeta>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "state":
                            state = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "title":
                            title = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "updated_at":
                            updatedAt = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "url":
                            url = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "user":
                            user = new Option<User?>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        // Unrecognised keys are ignored without consuming their value. The loop
                        // then walks through that value's tokens, and the depth test above keeps
                        // any same-named keys inside it from being taken as Issue members.
                        default:
                            break;
                    }
                }
            }

            // From here, every member found in the JSON must hold a non-null value. A key present
            // with JSON null stops deserialization with ArgumentNullException, while a missing key
            // passes. Checks run in declaration order, so if both assets and body are null the
            // exception names assets. Callers that only catch JsonException will not catch this
            // exception type.
            if (assets.IsSet && assets.Value == null)
                throw new ArgumentNullException(nameof(assets), "Property is not nullable for class Issue.");

            if (assignee.IsSet && assignee.Value == null)
                throw new ArgumentNullException(nameof(assignee), "Property is not nullable for class Issue.");

            if (assignees.IsSet && assignees.Value == null)
                throw new ArgumentNullException(nameof(assignees), "Property is not nullable for class Issue.");

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body), "Property is not nullable for class Issue.");

            if (closedAt.IsSet && closedAt.Value == null)
                throw new ArgumentNullException(nameof(closedAt), "Property is not nullable for class Issue.");

            if (comments.IsSet && comments.Value == null)
                throw new ArgumentNullException(nameof(comments), "Property is not nullable for class Issue.");

            if (createdAt.IsSet && createdAt.Value == null)
                throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class Issue.");

            if (dueDate.IsSet && dueDate.Value == null)
                throw new ArgumentNullException(nameof(dueDate), "Property is not nullable for class Issue.");

            if (htmlUrl.IsSet && htmlUrl.Value == null)
                throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class Issue.");

            // id, number and the other numeric members arrive here as null only when the JSON
            // value was the null literal, through the ternary in the switch.
            if (id.IsSet && id.Value == null)
                throw new ArgumentNullException(nameof(id), "Property is not nullable for class Issue.");

            if (isLocked.IsSet && isLocked.Value == null)
                throw new ArgumentNullException(nameof(isLocked), "Property is not nullable for class Issue.");

            if (labels.IsSet && labels.Value == null)
                throw new ArgumentNullException(nameof(labels), "Property is not nullable for class Issue.");

            if (milestone.IsSet && milestone.Value == null)
                throw new ArgumentNullException(nameof(milestone), "Property is not nullable for class Issue.");

            if (number.IsSet && number.Value == null)
                throw new ArgumentNullException(nameof(number), "Property is not nullable for class Issue.");

            if (originalAuthor.IsSet && originalAuthor.Value == null)
                throw new ArgumentNullException(nameof(originalAuthor), "Property is not nullable for class Issue.");

            if (originalAuthorId.IsSet && originalAuthorId.Value == null)
                throw new ArgumentNullException(nameof(originalAuthorId), "Property is not nullable for class Issue.");

            if (pinOrder.IsSet && pinOrder.Value == null)
                throw new ArgumentNullException(nameof(pinOrder), "Property is not nullable for class Issue.");

            if (pullRequest.IsSet && pullRequest.Value == null)
                throw new ArgumentNullException(nameof(pullRequest), "Property is not nullable for class Issue.");

            if (varRef.IsSet && varRef.Value == null)
                throw new ArgumentNullException(nameof(varRef), "Property is not nullable for class Issue.");

            if (repository.IsSet && repository.Value == null)
                throw new ArgumentNullException(nameof(repository), "Property is not nullable for class Issue.");

            if (state.IsSet && state.Value == null)
                throw new ArgumentNullException(nameof(state), "Property is not nullable for class Issue.");

            if (title.IsSet && title.Value == null)
                throw new ArgumentNullException(nameof(title), "Property is not nullable for class Issue.");

            if (updatedAt.IsSet && updatedAt.Value == null)
                throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class Issue.");

            if (url.IsSet && url.Value == null)
                throw new ArgumentNullException(nameof(url), "Property is not nullable for class Issue.");

            if (user.IsSet && user.Value == null)
                throw new ArgumentNullException(nameof(user), "Property is not nullable for class Issue.");

            // Arguments are positional and must follow the constructor's parameter order exactly.
            // Many neighbours share a type, for example originalAuthorId and pinOrder are both
            // Option<long?>, so a swap would still compile and silently move values between
            // members. varRef fills the ref slot.
            return new Issue(assets, assignee, assignees, body, closedAt, comments, createdAt, dueDate, htmlUrl, id, isLocked, labels, milestone, number, originalAuthor, originalAuthorId, pinOrder, pullRequest, varRef, repository, state, title, updatedAt, url, user);
        }

        /// <summary>
        /// Serializes a <see cref="Issue"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="issue"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, Issue issue, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write emits a complete object: the braces come from here and the members from
            // WriteProperties, which is public and can also be called alone to add the members to
            // an object the caller has already opened.
            writer.WriteStartObject();

            // If WriteProperties throws, the start of the object has already been written, so the
            // writer is left holding an unclosed object.
            WriteProperties(writer, issue, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a <see cref="Issue"/>'s properties
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="issue"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, Issue issue, JsonSerializerOptions jsonSerializerOptions)
        {
            // All null checks run before the first property is written, so a bad member fails the
            // call before this method writes any member. Only reference-typed members are checked:
            // a set Option whose value is null throws ArgumentNullException naming the property. A
            // member whose Option is not set passes and is omitted below.
            if (issue.AssetsOption.IsSet && issue.Assets == null)
                throw new ArgumentNullException(nameof(issue.Assets), "Property is required for class Issue.");

            // The nested if has the same effect as the && form used for the other members.
            if (issue.AssigneeOption.IsSet)
                if (issue.Assignee == null)
                    throw new ArgumentNullException(nameof(issue.Assignee), "Property is required for class Issue.");

            if (issue.AssigneesOption.IsSet && issue.Assignees == null)
                throw new ArgumentNullException(nameof(issue.Assignees), "Property is required for class Issue.");

            if (issue.BodyOption.IsSet && issue.Body == null)
                throw new ArgumentNullException(nameof(issue.Body), "Property is required for class Issue.");

            if (issue.HtmlUrlOption.IsSet && issue.HtmlUrl == null)
                throw new ArgumentNullException(nameof(issue.HtmlUrl), "Property is required for class Issue.");

            if (issue.LabelsOption.IsSet && issue.Labels == null)
                throw new ArgumentNullException(nameof(issue.Labels), "Property is required for class Issue.");

            if (issue.MilestoneOption.IsSet)
                if (issue.Milestone == null)
                    throw new ArgumentNullException(nameof(issue.Milestone), "Property is required for class Issue.");

            if (issue.OriginalAuthorOption.IsSet && issue.OriginalAuthor == null)
                throw new ArgumentNullException(nameof(issue.OriginalAuthor), "Property is required for class Issue.");

            if (issue.PullRequestOption.IsSet)
                if (issue.PullRequest == null)
                    throw new ArgumentNullException(nameof(issue.PullRequest), "Property is required for class Issue.");

            if (issue.RefOption.IsSet && issue.Ref == null)
                throw new ArgumentNullException(nameof(issue.Ref), "Property is required for class Issue.");

            if (issue.RepositoryOption.IsSet)
                if (issue.Repository == null)
                    throw new ArgumentNullException(nameof(issue.Repository), "Property is required for class Issue.");

            if (issue.StateOption.IsSet && issue.State == null)
                throw new ArgumentNullException(nameof(issue.State), "Property is required for class Issue.");

            if (issue.TitleOption.IsSet && issue.Title == null)
                throw new ArgumentNullException(nameof(issue.Title), "Property is required for class Issue.");

            if (issue.UrlOption.IsSet && issue.Url == null)
                throw new ArgumentNullException(nameof(issue.Url), "Property is required for class Issue.");

            if (issue.UserOption.IsSet && issue.User == null)
                throw new ArgumentNullException(nameof(issue.User), "Property is required for class Issue.");

            // Members are written in alphabetical order of their JSON keys, whatever order they
            // were read in, and only when their Option is set. Nested values go through
            // JsonSerializer.Serialize with the same options, so any converters registered there
            // decide how lists and nested objects look.
            if (issue.AssetsOption.IsSet)
            {
                writer.WritePropertyName("assets");
                JsonSerializer.Serialize(writer, issue.Assets, jsonSerializerOptions);
            }
            if (issue.AssigneeOption.IsSet)
            {
                writer.WritePropertyName("assignee");
                JsonSerializer.Serialize(writer, issue.Assignee, jsonSerializerOptions);
            }
            if (issue.AssigneesOption.IsSet)
            {
                writer.WritePropertyName("assignees");
                JsonSerializer.Serialize(writer, issue.Assignees, jsonSerializerOptions);
            }
            // WriteString escapes the text with the writer's encoder. The check above has already
            // rejected a set null, so body holds a string whenever this line runs.
            if (issue.BodyOption.IsSet)
                writer.WriteString("body", issue.Body);

            // Dates are written as strings in the static ClosedAtFormat with the invariant
            // culture. With this pattern, seven fractional digits are always written, and K adds Z
            // for UTC, an offset such as +02:00 for local times and nothing for unspecified kinds.
            // ClosedAtFormat is a static settable property, so changing it affects every Issue
            // serialized afterwards. A set but null ClosedAt throws InvalidOperationException from
            // Nullable<T>.Value here, because no check above covers value-typed members.
            if (issue.ClosedAtOption.IsSet)
                writer.WriteString("closed_at", issue.ClosedAtOption.Value!.Value.ToString(ClosedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            // Written as a JSON number through WriteNumber. As with the dates, a set null throws
            // InvalidOperationException, not ArgumentNullException.
            if (issue.CommentsOption.IsSet)
                writer.WriteNumber("comments", issue.CommentsOption.Value!.Value);

            if (issue.CreatedAtOption.IsSet)
                writer.WriteString("created_at", issue.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (issue.DueDateOption.IsSet)
                writer.WriteString("due_date", issue.DueDateOption.Value!.Value.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (issue.HtmlUrlOption.IsSet)
                writer.WriteString("html_url", issue.HtmlUrl);

            // id, number, original_author_id and pin_order follow the same pattern: the value is
            // unwrapped from the Option and then from Nullable, so a set, non-null long is needed.
            if (issue.IdOption.IsSet)
                writer.WriteNumber("id", issue.IdOption.Value!.Value);

            // Written with WriteBoolean as a true or false literal, matching what Read's
            // GetBoolean accepts.
            if (issue.IsLockedOption.IsSet)
                writer.WriteBoolean("is_locked", issue.IsLockedOption.Value!.Value);

            if (issue.LabelsOption.IsSet)
            {
                writer.WritePropertyName("labels");
                JsonSerializer.Serialize(writer, issue.Labels, jsonSerializerOptions);
            }
            if (issue.MilestoneOption.IsSet)
            {
                writer.WritePropertyName("milestone");
                JsonSerializer.Serialize(writer, issue.Milestone, jsonSerializerOptions);
            }
            if (issue.NumberOption.IsSet)
                writer.WriteNumber("number", issue.NumberOption.Value!.Value);

            if (issue.OriginalAuthorOption.IsSet)
                writer.WriteString("original_author", issue.OriginalAuthor);

            if (issue.OriginalAuthorIdOption.IsSet)
                writer.WriteNumber("original_author_id", issue.OriginalAuthorIdOption.Value!.Value);

            if (issue.PinOrderOption.IsSet)
                writer.WriteNumber("pin_order", issue.PinOrderOption.Value!.Value);

            if (issue.PullRequestOption.IsSet)
            {
                writer.WritePropertyName("pull_request");
                JsonSerializer.Serialize(writer, issue.PullRequest, jsonSerializerOptions);
            }
            // The Ref member is written under the JSON key ref, the name Read matches when it
            // fills varRef.
            if (issue.RefOption.IsSet)
                writer.WriteString("ref", issue.Ref);

            if (issue.RepositoryOption.IsSet)
            {
                writer.WritePropertyName("repository");
                JsonSerializer.Serialize(writer, issue.Repository, jsonSerializerOptions);
            }
            if (issue.StateOption.IsSet)
                writer.WriteString("state", issue.State);

            if (issue.TitleOption.IsSet)
                writer.WriteString("title", issue.Title);

            if (issue.UpdatedAtOption.IsSet)
                writer.WriteString("updated_at", issue.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (issue.UrlOption.IsSet)
                writer.WriteString("url", issue.Url);

            // user is the last member written; Write closes the object as soon as this method
            // returns.
            if (issue.UserOption.IsSet)
            {
                writer.WritePropertyName("user");
                JsonSerializer.Serialize(writer, issue.User, jsonSerializerOptions);
            }
        }
        /// <summary>
        /// Format to use for ClosedAt
        /// </summary>
        public static string ClosedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
        /// <summary>
        /// Format to use for CreatedAt
        /// </summary>
        public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
        /// <summary>
        /// Format to use for DueDate
        /// </summary>
        public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
        /// <summary>
        /// Format to use for UpdatedAt
        /// </summary>
        public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
    }
}
