/*
 * Holds one activity-feed entry and converts it to and from JSON with System.Text.Json. Each
 * property is backed by a Client.Option<T>, and the converter reads and writes its IsSet flag, so
 * a field missing from the JSON is kept apart from one that is present. Read walks the tokens one
 * level below the opening token and fills one local Option per known property name. It then throws
 * on explicit nulls for scalar and string fields and passes every Option to the constructor. Write
 * emits only the set Options, writes null for an empty nested User or Repository, and formats
 * Created with CreatedFormat.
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
/// Activity represents an entry of an activity feed
/// </summary>
public partial class Activity : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Activity" /> class.
    /// </summary>
    /// <param name="actUser">actUser</param>
    /// <param name="actUserId">actUserId</param>
    /// <param name="content">content</param>
    /// <param name="created">created</param>
    /// <param name="id">id</param>
    /// <param name="isPrivate">isPrivate</param>
    /// <param name="opType">opType</param>
    /// <param name="refName">refName</param>
    /// <param name="repo">repo</param>
    /// <param name="repoId">repoId</param>
    /// <param name="userId">userId</param>
    [JsonConstructor]
    public Activity(Client.Option<User> actUser = default, Client.Option<long?> actUserId = default, Client.Option<string> content = default, Client.Option<DateTime?> created = default, Client.Option<long?> id = default, Client.Option<bool?> isPrivate = default, Client.Option<string> opType = default, Client.Option<string> refName = default, Client.Option<Repository> repo = default, Client.Option<long?> repoId = default, Client.Option<long?> userId = default)
    {
        // The constructor stores each Option exactly as passed, so the state Read built for each
        // argument carries into the instance unchanged; an omitted argument stays
        // default(Option<T>). The public setters below replace the Option with new(value), and the
        // getters return the Option through its conversion to the plain value.
        ActUserOption = actUser;
        ActUserIdOption = actUserId;
        ContentOption = content;
        CreatedOption = created;
        IdOption = id;
        IsPrivateOption = isPrivate;
        OpTypeOption = opType;
        RefNameOption = refName;
        RepoOption = repo;
        RepoIdOption = repoId;
        UserIdOption = userId;
    }

    /// <summary>
    /// Used to track the state of ActUser
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<User> ActUserOption { get; private set; }

    /// <summary>
    /// Gets or Sets ActUser
    /// </summary>
    [JsonPropertyName("act_user")]
    public User ActUser { get { return this.ActUserOption; } set { this.ActUserOption = new(value); } }

    /// <summary>
    /// Used to track the state of ActUserId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> ActUserIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets ActUserId
    /// </summary>
    [JsonPropertyName("act_user_id")]
    public long? ActUserId { get { return this.ActUserIdOption; } set { this.ActUserIdOption = new(value); } }

    /// <summary>
    /// Used to track the state of Content
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ContentOption { get; private set; }

    /// <summary>
    /// Gets or Sets Content
    /// </summary>
    [JsonPropertyName("content")]
    public string Content { get { return this.ContentOption; } set { this.ContentOption = new(value); } }

    /// <summary>
    /// Used to track the state of Created
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Created
    /// </summary>
    [JsonPropertyName("created")]
    public DateTime? Created { get { return this.CreatedOption; } set { this.CreatedOption = new(value); } }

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
    /// Used to track the state of IsPrivate
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> IsPrivateOption { get; private set; }

    /// <summary>
    /// Gets or Sets IsPrivate
    /// </summary>
    [JsonPropertyName("is_private")]
    public bool? IsPrivate { get { return this.IsPrivateOption; } set { this.IsPrivateOption = new(value); } }

    /// <summary>
    /// Used to track the state of OpType
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> OpTypeOption { get; private set; }

    /// <summary>
    /// Gets or Sets OpType
    /// </summary>
    [JsonPropertyName("op_type")]
    public string OpType { get { return this.OpTypeOption; } set { this.OpTypeOption = new(value); } }

    /// <summary>
    /// Used to track the state of RefName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RefNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets RefName
    /// </summary>
    [JsonPropertyName("ref_name")]
    public string RefName { get { return this.RefNameOption; } set { this.RefNameOption = new(value); } }

    /// <summary>
    /// Used to track the state of Repo
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Repository> RepoOption { get; private set; }

    /// <summary>
    /// Gets or Sets Repo
    /// </summary>
    [JsonPropertyName("repo")]
    public Repository Repo { get { return this.RepoOption; } set { this.RepoOption = new(value); } }

    /// <summary>
    /// Used to track the state of RepoId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> RepoIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets RepoId
    /// </summary>
    [JsonPropertyName("repo_id")]
    public long? RepoId { get { return this.RepoIdOption; } set { this.RepoIdOption = new(value); } }

    /// <summary>
    /// Used to track the state of UserId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> UserIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets UserId
    /// </summary>
    [JsonPropertyName("user_id")]
    public long? UserId { get { return this.UserIdOption; } set { this.UserIdOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Builds a multi-line dump with one labelled line per property. StringBuilder.Append with
        // a null reference or an empty nullable appends nothing, so an unset Id prints as "  Id: "
        // with no value. ActUser and Repo contribute whatever their own ToString returns, inserted
        // as is.
        StringBuilder sb = new StringBuilder();
        sb.Append("class Activity {\n");
        sb.Append("  ActUser: ").Append(ActUser).Append("\n");
        sb.Append("  ActUserId: ").Append(ActUserId).Append("\n");
        sb.Append("  Content: ").Append(Content).Append("\n");
        sb.Append("  Created: ").Append(Created).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  IsPrivate: ").Append(IsPrivate).Append("\n");
        sb.Append("  OpType: ").Append(OpType).Append("\n");
        sb.Append("  RefName: ").Append(RefName).Append("\n");
        sb.Append("  Repo: ").Append(Repo).Append("\n");
        sb.Append("  RepoId: ").Append(RepoId).Append("\n");
        sb.Append("  UserId: ").Append(UserId).Append("\n");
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
        // The method yields an empty sequence, so DataAnnotations validation reports no errors for
        // any Activity, whatever its field values.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="Activity" />
/// </summary>
public class ActivityJsonConverter : JsonConverter<Activity>
{
    /// <summary>
    /// The format to use to serialize Created
    /// </summary>
    public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="Activity" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Activity Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is captured once. Each later comparison against it
        // decides both where this value ends and which property names belong to this object rather
        // than to a nested one.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // The reader must sit on the opening token when Read is entered; a string, number or null
        // token here throws JsonException before anything is consumed.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Every local starts as default(Option<T>). A property that never appears in the JSON
        // keeps that state all the way to the constructor, and WriteProperties later skips it
        // because IsSet is false.
        Client.Option<User> actUser = default;
        Client.Option<long?> actUserId = default;
        Client.Option<string> content = default;
        Client.Option<DateTime?> created = default;
        Client.Option<long?> id = default;
        Client.Option<bool?> isPrivate = default;
        Client.Option<string> opType = default;
        Client.Option<string> refName = default;
        Client.Option<Repository> repo = default;
        Client.Option<long?> repoId = default;
        Client.Option<long?> userId = default;

        while (utf8JsonReader.Read())
        {
            // This break ends the loop only at the EndObject whose depth equals the starting
            // depth. EndObject tokens of nested values such as act_user are deeper and are read
            // past.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // A property name counts only when it sits exactly one level below the start token.
            // Starting at depth 0, "id" at depth 1 is taken, while "id" inside "repo" at depth 2
            // is not. Unknown names fall to the default case, and the loop then reads through
            // their value tokens and discards them.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // This moves the reader from the property name onto its value token, which every
                // case below reads from.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "act_user":
                        // JsonSerializer.Deserialize consumes the whole nested value and leaves
                        // the reader on its last token, so the next loop Read continues after it.
                        // A JSON null yields a set Option holding null, and act_user is not
                        // rejected by the checks after the loop.
                        actUser = new Client.Option<User>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "act_user_id":
                        // A null token becomes a set Option holding null, which the check after
                        // the loop rejects. GetInt64 throws InvalidOperationException for a
                        // non-number token and FormatException when the number does not fit in a
                        // long.
                        actUserId = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "content":
                        // GetString returns null for a JSON null token, so "content": null yields
                        // a set Option holding null, which is rejected below. Any other non-string
                        // token makes GetString throw InvalidOperationException.
                        content = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "created":
                        // Created is parsed by the serializer with the caller's options.
                        // CreatedFormat is not consulted here; it applies only on the write path.
                        created = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "id":
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "is_private":
                        // GetBoolean accepts only true or false tokens; a string such as "true"
                        // throws InvalidOperationException.
                        isPrivate = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "op_type":
                        opType = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "ref_name":
                        refName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "repo":
                        repo = new Client.Option<Repository>(JsonSerializer.Deserialize<Repository>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "repo_id":
                        repoId = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "user_id":
                        userId = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object has been read. A property present as JSON
        // null throws ArgumentNullException naming it, while an absent property passes. act_user
        // and repo are not checked, so their nulls survive into the instance.
        if (actUserId.IsSet && actUserId.Value == null)
            throw new ArgumentNullException(nameof(actUserId), "Property is not nullable for class Activity.");

        if (content.IsSet && content.Value == null)
            throw new ArgumentNullException(nameof(content), "Property is not nullable for class Activity.");

        if (created.IsSet && created.Value == null)
            throw new ArgumentNullException(nameof(created), "Property is not nullable for class Activity.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Activity.");

        if (isPrivate.IsSet && isPrivate.Value == null)
            throw new ArgumentNullException(nameof(isPrivate), "Property is not nullable for class Activity.");

        if (opType.IsSet && opType.Value == null)
            throw new ArgumentNullException(nameof(opType), "Property is not nullable for class Activity.");

        if (refName.IsSet && refName.Value == null)
            throw new ArgumentNullException(nameof(refName), "Property is not nullable for class Activity.");

        if (repoId.IsSet && repoId.Value == null)
            throw new ArgumentNullException(nameof(repoId), "Property is not nullable for class Activity.");

        if (userId.IsSet && userId.Value == null)
            throw new ArgumentNullException(nameof(userId), "Property is not nullable for class Activity.");

        // Each Option, set or not, goes straight to the constructor, so the instance keeps the
        // present-versus-absent state read from the JSON.
        return new Activity(actUser, actUserId, content, created, id, isPrivate, opType, refName, repo, repoId, userId);
    }

    /// <summary>
    /// Serializes a <see cref="Activity" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="activity"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Activity activity, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write supplies the braces, and WriteProperties fills in the members between them.
        writer.WriteStartObject();

        WriteProperties(writer, activity, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Activity" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="activity"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Activity activity, JsonSerializerOptions jsonSerializerOptions)
    {
        // For the three string fields, a set Option holding null throws here, before any property
        // is written. The opening brace from Write is already in the writer by then.
        if (activity.ContentOption.IsSet && activity.Content == null)
            throw new ArgumentNullException(nameof(activity.Content), "Property is required for class Activity.");

        if (activity.OpTypeOption.IsSet && activity.OpType == null)
            throw new ArgumentNullException(nameof(activity.OpType), "Property is required for class Activity.");

        if (activity.RefNameOption.IsSet && activity.RefName == null)
            throw new ArgumentNullException(nameof(activity.RefName), "Property is required for class Activity.");

        // Three outcomes apply: unset omits act_user, set with a value serializes the User with
        // the same options, and set with null writes "act_user": null. Repo below follows the same
        // pattern.
        if (activity.ActUserOption.IsSet)
            if (activity.ActUserOption.Value != null)
            {
                writer.WritePropertyName("act_user");
                JsonSerializer.Serialize(writer, activity.ActUser, jsonSerializerOptions);
            }
            else
                writer.WriteNull("act_user");

        // For the nullable value-type fields, a set Option holding null makes .Value throw
        // InvalidOperationException rather than write null. Only values set to non-null numbers or
        // booleans are written.
        if (activity.ActUserIdOption.IsSet)
            writer.WriteNumber("act_user_id", activity.ActUserIdOption.Value!.Value);

        if (activity.ContentOption.IsSet)
            writer.WriteString("content", activity.Content);

        // CreatedFormat writes seven fractional-second digits with the invariant culture. Its K
        // specifier appends Z for a UTC DateTime, an offset such as +02:00 for a local one, and
        // nothing when the Kind is Unspecified.
        if (activity.CreatedOption.IsSet)
            writer.WriteString("created", activity.CreatedOption.Value!.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (activity.IdOption.IsSet)
            writer.WriteNumber("id", activity.IdOption.Value!.Value);

        if (activity.IsPrivateOption.IsSet)
            writer.WriteBoolean("is_private", activity.IsPrivateOption.Value!.Value);

        if (activity.OpTypeOption.IsSet)
            writer.WriteString("op_type", activity.OpType);

        if (activity.RefNameOption.IsSet)
            writer.WriteString("ref_name", activity.RefName);

        // Unset omits repo, a null value writes "repo": null, and any other value is serialized
        // with the caller's options.
        if (activity.RepoOption.IsSet)
            if (activity.RepoOption.Value != null)
            {
                writer.WritePropertyName("repo");
                JsonSerializer.Serialize(writer, activity.Repo, jsonSerializerOptions);
            }
            else
                writer.WriteNull("repo");

        if (activity.RepoIdOption.IsSet)
            writer.WriteNumber("repo_id", activity.RepoIdOption.Value!.Value);

        if (activity.UserIdOption.IsSet)
            writer.WriteNumber("user_id", activity.UserIdOption.Value!.Value);
    }
}
