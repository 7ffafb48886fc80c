/*
 * Models a pull request review and converts it to and from JSON. Each property is held in a
 * Client.Option, which records whether a value was ever supplied as well as the value itself, and
 * the public property unwraps or rewraps it. The converter's Read walks one JSON object, sets an
 * Option only for keys it finds, rejects explicit nulls and passes the Options to the constructor.
 * Write reverses this, emitting only the properties whose Option is set, so a value read and then
 * written keeps the same keys it arrived with. Nested User and Team values are delegated to the
 * serializer in both directions.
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
/// PullReview represents a pull request review
/// </summary>
public partial class PullReview : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PullReview" /> class.
    /// </summary>
    /// <param name="id">id</param>
    /// <param name="body">body</param>
    /// <param name="commitId">commitId</param>
    /// <param name="state">state</param>
    /// <param name="user">user</param>
    /// <param name="team">team</param>
    /// <param name="commentsCount">commentsCount</param>
    /// <param name="dismissed">dismissed</param>
    /// <param name="submittedAt">submittedAt</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="pullRequestUrl">pullRequestUrl</param>
    [JsonConstructor]
    public PullReview(Client.Option<long?> id = default, Client.Option<string> body = default, Client.Option<string> commitId = default, Client.Option<string> state = default, Client.Option<User> user = default, Client.Option<Team> team = default, Client.Option<long?> commentsCount = default, Client.Option<bool?> dismissed = default, Client.Option<DateTime?> submittedAt = default, Client.Option<string> htmlUrl = default, Client.Option<string> pullRequestUrl = default)
    {
        // The Options are stored as passed, so an argument left at its default stays unset and is
        // later skipped by WriteProperties; the public setters instead always wrap the value in a
        // new Option, which marks the property as set even when the value is null.
        IdOption = id;
        BodyOption = body;
        CommitIdOption = commitId;
        StateOption = state;
        UserOption = user;
        TeamOption = team;
        CommentsCountOption = commentsCount;
        DismissedOption = dismissed;
        SubmittedAtOption = submittedAt;
        HtmlUrlOption = htmlUrl;
        PullRequestUrlOption = pullRequestUrl;
    }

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
    /// Used to track the state of Team
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Team> TeamOption { get; private set; }

    /// <summary>
    /// Gets or Sets Team
    /// </summary>
    [JsonPropertyName("team")]
    public Team Team { get { return this.TeamOption; } set { this.TeamOption = new(value); } }

    /// <summary>
    /// Used to track the state of CommentsCount
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> CommentsCountOption { get; private set; }

    /// <summary>
    /// Gets or Sets CommentsCount
    /// </summary>
    [JsonPropertyName("comments_count")]
    public long? CommentsCount { get { return this.CommentsCountOption; } set { this.CommentsCountOption = new(value); } }

    /// <summary>
    /// Used to track the state of Dismissed
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> DismissedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Dismissed
    /// </summary>
    [JsonPropertyName("dismissed")]
    public bool? Dismissed { get { return this.DismissedOption; } set { this.DismissedOption = new(value); } }

    /// <summary>
    /// Used to track the state of SubmittedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> SubmittedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets SubmittedAt
    /// </summary>
    [JsonPropertyName("submitted_at")]
    public DateTime? SubmittedAt { get { return this.SubmittedAtOption; } set { this.SubmittedAtOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Each field is read through its public getter, which unwraps the Option; an unset or null
        // value appends nothing, giving a line such as "  Team: " with an empty value, while User
        // and Team contribute their own ToString text.
        StringBuilder sb = new StringBuilder();
        sb.Append("class PullReview {\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        sb.Append("  CommitId: ").Append(CommitId).Append("\n");
        sb.Append("  State: ").Append(State).Append("\n");
        sb.Append("  User: ").Append(User).Append("\n");
        sb.Append("  Team: ").Append(Team).Append("\n");
        sb.Append("  CommentsCount: ").Append(CommentsCount).Append("\n");
        sb.Append("  Dismissed: ").Append(Dismissed).Append("\n");
        sb.Append("  SubmittedAt: ").Append(SubmittedAt).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  PullRequestUrl: ").Append(PullRequestUrl).Append("\n");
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
        // The iterator ends at once, so validation reports no errors for any instance, whatever
        // its property values.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="PullReview" />
/// </summary>
public class PullReviewJsonConverter : JsonConverter<PullReview>
{
    /// <summary>
    /// The format to use to serialize SubmittedAt
    /// </summary>
    public static string SubmittedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="PullReview" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override PullReview Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth bounds the loop: it stops only at the matching end token at this same
        // depth, and only property names exactly one level deeper are read as fields. For a
        // top-level object at depth 0, its keys sit at depth 1, while a key inside a nested value
        // sits at depth 2 and is passed over.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // An array is accepted as a start token too. Its elements are one level deeper and any
        // object keys inside them two levels deeper, so no key passes the depth test and the
        // result has no property set.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // Kept so the loop knows whether EndObject or EndArray closes the value it started on.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Every Option starts at its default, and only keys actually present in the JSON replace
        // it; the later null checks and the writer rely on this to tell absent keys from supplied
        // ones.
        Client.Option<long?> id = default;
        Client.Option<string> body = default;
        Client.Option<string> commitId = default;
        Client.Option<string> state = default;
        Client.Option<User> user = default;
        Client.Option<Team> team = default;
        Client.Option<long?> commentsCount = default;
        Client.Option<bool?> dismissed = default;
        Client.Option<DateTime?> submittedAt = default;
        Client.Option<string> htmlUrl = default;
        Client.Option<string> pullRequestUrl = default;

        // Each pass advances one token, so nested values that no case consumes are walked through
        // token by token until the closing token at the starting depth is reached.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // The depth test keeps keys of nested objects, such as those inside an unknown
            // property's value, from being mistaken for this object's own fields.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the key to its value token; for user and team this leaves the reader
                // on the value's start token, which the serializer call then consumes in full.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "id":
                        // A JSON null becomes a set Option holding null rather than an unset one,
                        // so the check after the loop can reject it; a non-integer number or one
                        // outside the long range makes GetInt64 throw.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "body":
                        // GetString returns null for a JSON null token, which again yields a set
                        // Option with a null value; a number or boolean here makes GetString
                        // throw.
                        body = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "commit_id":
                        commitId = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "state":
                        state = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "user":
                        // Reading through the serializer lets whatever converter the options hold
                        // for User handle the nested object; a JSON null produces null, which is
                        // rejected after the loop.
                        user = new Client.Option<User>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "team":
                        team = new Client.Option<Team>(JsonSerializer.Deserialize<Team>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "comments_count":
                        commentsCount = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "dismissed":
                        dismissed = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "submitted_at":
                        // The DateTime is parsed by the serializer with the same options, so the
                        // parsing rules come from those options rather than from
                        // SubmittedAtFormat, which is used only when writing.
                        submittedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "html_url":
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "pull_request_url":
                        pullRequestUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // An unrecognised key is ignored, but its value is not skipped here; the loop
                    // steps through that value's tokens, and the depth test keeps any keys inside
                    // it from matching.
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object is read. A key given with a null value,
        // such as {"id":null}, throws ArgumentNullException rather than JsonException, while a
        // missing key is allowed, so {} yields a review with nothing set.
        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class PullReview.");

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class PullReview.");

        if (commitId.IsSet && commitId.Value == null)
            throw new ArgumentNullException(nameof(commitId), "Property is not nullable for class PullReview.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class PullReview.");

        if (user.IsSet && user.Value == null)
            throw new ArgumentNullException(nameof(user), "Property is not nullable for class PullReview.");

        if (team.IsSet && team.Value == null)
            throw new ArgumentNullException(nameof(team), "Property is not nullable for class PullReview.");

        if (commentsCount.IsSet && commentsCount.Value == null)
            throw new ArgumentNullException(nameof(commentsCount), "Property is not nullable for class PullReview.");

        if (dismissed.IsSet && dismissed.Value == null)
            throw new ArgumentNullException(nameof(dismissed), "Property is not nullable for class PullReview.");

        if (submittedAt.IsSet && submittedAt.Value == null)
            throw new ArgumentNullException(nameof(submittedAt), "Property is not nullable for class PullReview.");

        if (htmlUrl.IsSet && htmlUrl.Value == null)
            throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class PullReview.");

        if (pullRequestUrl.IsSet && pullRequestUrl.Value == null)
            throw new ArgumentNullException(nameof(pullRequestUrl), "Property is not nullable for class PullReview.");

        // Passing the Options themselves, not their values, keeps which properties were present,
        // so a later Write emits the same keys.
        return new PullReview(id, body, commitId, state, user, team, commentsCount, dismissed, submittedAt, htmlUrl, pullRequestUrl);
    }

    /// <summary>
    /// Serializes a <see cref="PullReview" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="pullReview"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, PullReview pullReview, JsonSerializerOptions jsonSerializerOptions)
    {
        // The start and end of the object are written here, and WriteProperties fills in its
        // members, so WriteProperties can also be used to add these fields to an object a caller
        // has already opened.
        writer.WriteStartObject();

        WriteProperties(writer, pullReview, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="PullReview" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="pullReview"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, PullReview pullReview, JsonSerializerOptions jsonSerializerOptions)
    {
        // All the reference-typed properties are checked before any property is written, so a
        // set-but-null string, User or Team throws before any member is emitted, although the
        // object's opening brace from Write is already out. The long, bool and DateTime properties
        // are not checked here; their values are read through Value below.
        if (pullReview.BodyOption.IsSet && pullReview.Body == null)
            throw new ArgumentNullException(nameof(pullReview.Body), "Property is required for class PullReview.");

        if (pullReview.CommitIdOption.IsSet && pullReview.CommitId == null)
            throw new ArgumentNullException(nameof(pullReview.CommitId), "Property is required for class PullReview.");

        if (pullReview.StateOption.IsSet && pullReview.State == null)
            throw new ArgumentNullException(nameof(pullReview.State), "Property is required for class PullReview.");

        if (pullReview.UserOption.IsSet && pullReview.User == null)
            throw new ArgumentNullException(nameof(pullReview.User), "Property is required for class PullReview.");

        if (pullReview.TeamOption.IsSet && pullReview.Team == null)
            throw new ArgumentNullException(nameof(pullReview.Team), "Property is required for class PullReview.");

        if (pullReview.HtmlUrlOption.IsSet && pullReview.HtmlUrl == null)
            throw new ArgumentNullException(nameof(pullReview.HtmlUrl), "Property is required for class PullReview.");

        if (pullReview.PullRequestUrlOption.IsSet && pullReview.PullRequestUrl == null)
            throw new ArgumentNullException(nameof(pullReview.PullRequestUrl), "Property is required for class PullReview.");

        // Each property is written only when its Option is set, in this fixed order; an unset
        // property produces no key at all rather than a JSON null.
        if (pullReview.IdOption.IsSet)
            writer.WriteNumber("id", pullReview.IdOption.Value!.Value);

        if (pullReview.BodyOption.IsSet)
            writer.WriteString("body", pullReview.Body);

        if (pullReview.CommitIdOption.IsSet)
            writer.WriteString("commit_id", pullReview.CommitId);

        if (pullReview.StateOption.IsSet)
            writer.WriteString("state", pullReview.State);

        if (pullReview.UserOption.IsSet)
        {
            // The name is written first and the nested value is then handed to the serializer, so
            // the converter the options hold for User shapes it.
            writer.WritePropertyName("user");
            JsonSerializer.Serialize(writer, pullReview.User, jsonSerializerOptions);
        }

        if (pullReview.TeamOption.IsSet)
        {
            // Written the same way as user, with the converter the options hold for Team shaping
            // the nested value.
            writer.WritePropertyName("team");
            JsonSerializer.Serialize(writer, pullReview.Team, jsonSerializerOptions);
        }

        if (pullReview.CommentsCountOption.IsSet)
            writer.WriteNumber("comments_count", pullReview.CommentsCountOption.Value!.Value);

        if (pullReview.DismissedOption.IsSet)
            writer.WriteBoolean("dismissed", pullReview.DismissedOption.Value!.Value);

        // SubmittedAtFormat is static, so changing it affects every PullReview written afterwards.
        // The default pattern gives seven fractional-second digits, and its K specifier writes "Z"
        // for a UTC value, an offset such as "+02:00" for a local one and nothing for an
        // unspecified kind; the invariant culture keeps the separators fixed.
        if (pullReview.SubmittedAtOption.IsSet)
            writer.WriteString("submitted_at", pullReview.SubmittedAtOption.Value!.Value.ToString(SubmittedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (pullReview.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", pullReview.HtmlUrl);

        // Written last, so when all keys are set the output follows the constructor's parameter
        // order.
        if (pullReview.PullRequestUrlOption.IsSet)
            writer.WriteString("pull_request_url", pullReview.PullRequestUrl);
    }
}
