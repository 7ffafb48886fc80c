/*
 * Holds a notification thread as seven optional properties and converts it to and from JSON. Each
 * property is backed by a Client.Option, so the code can tell a value that was supplied from one
 * left at its default. Read walks the tokens of one JSON object and records each known key into a
 * local Option. It then rejects any key that arrived as JSON null and hands all seven Options to
 * the constructor. Write opens an object and lets WriteProperties emit only the properties whose
 * Option is set, so a key absent on reading stays absent on writing.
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
/// NotificationThread expose Notification on API
/// </summary>
public partial class NotificationThread : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NotificationThread" /> class.
    /// </summary>
    /// <param name="id">id</param>
    /// <param name="pinned">pinned</param>
    /// <param name="repository">repository</param>
    /// <param name="subject">subject</param>
    /// <param name="unread">unread</param>
    /// <param name="updatedAt">updatedAt</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public NotificationThread(Client.Option<long?> id = default, Client.Option<bool?> pinned = default, Client.Option<Repository> repository = default, Client.Option<NotificationSubject> subject = default, Client.Option<bool?> unread = default, Client.Option<DateTime?> updatedAt = default, Client.Option<string> url = default)
    {
        // The Options are stored exactly as passed, so a parameter left out keeps its default
        // Option; Read relies on this to carry through which keys were absent. A value assigned
        // later through a plain property is wrapped in a new Option, the same way Read records a
        // key it has seen.
        IdOption = id;
        PinnedOption = pinned;
        RepositoryOption = repository;
        SubjectOption = subject;
        UnreadOption = unread;
        UpdatedAtOption = updatedAt;
        UrlOption = url;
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
    /// Used to track the state of Pinned
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> PinnedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Pinned
    /// </summary>
    [JsonPropertyName("pinned")]
    public bool? Pinned { get { return this.PinnedOption; } set { this.PinnedOption = new(value); } }

    /// <summary>
    /// Used to track the state of Repository
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Repository> RepositoryOption { get; private set; }

    /// <summary>
    /// Gets or Sets Repository
    /// </summary>
    [JsonPropertyName("repository")]
    public Repository Repository { get { return this.RepositoryOption; } set { this.RepositoryOption = new(value); } }

    /// <summary>
    /// Used to track the state of Subject
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<NotificationSubject> SubjectOption { get; private set; }

    /// <summary>
    /// Gets or Sets Subject
    /// </summary>
    [JsonPropertyName("subject")]
    public NotificationSubject Subject { get { return this.SubjectOption; } set { this.SubjectOption = new(value); } }

    /// <summary>
    /// Used to track the state of Unread
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> UnreadOption { get; private set; }

    /// <summary>
    /// Gets or Sets Unread
    /// </summary>
    [JsonPropertyName("unread")]
    public bool? Unread { get { return this.UnreadOption; } set { this.UnreadOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Each value goes on its own labelled line, and StringBuilder.Append writes nothing for a
        // null value, so a null Pinned prints as "  Pinned: " with nothing after the label.
        // Repository and Subject appear through their own ToString.
        StringBuilder sb = new StringBuilder();
        sb.Append("class NotificationThread {\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Pinned: ").Append(Pinned).Append("\n");
        sb.Append("  Repository: ").Append(Repository).Append("\n");
        sb.Append("  Subject: ").Append(Subject).Append("\n");
        sb.Append("  Unread: ").Append(Unread).Append("\n");
        sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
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
        // The iterator ends at once, so validation of this class yields no results whatever the
        // property values are.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="NotificationThread" />
/// </summary>
public class NotificationThreadJsonConverter : JsonConverter<NotificationThread>
{
    /// <summary>
    /// The format to use to serialize UpdatedAt
    /// </summary>
    public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="NotificationThread" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override NotificationThread Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is kept so the loop can tell this object's own keys and
        // closing token from those of nested values.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // The reader must be positioned on the opening token; any other token, such as a bare
        // string or number, throws JsonException before anything is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local starts at its default Option; a key missing from the JSON leaves its local
        // untouched, and that default is what the constructor receives.
        Client.Option<long?> id = default;
        Client.Option<bool?> pinned = default;
        Client.Option<Repository> repository = default;
        Client.Option<NotificationSubject> subject = default;
        Client.Option<bool?> unread = default;
        Client.Option<DateTime?> updatedAt = default;
        Client.Option<string> url = default;

        // The loop reads one token at a time and ends either at the matching closing token or when
        // Read returns false.
        while (utf8JsonReader.Read())
        {
            // Only a closing brace at the starting depth ends the object; the closing braces of
            // nested objects sit deeper and are stepped over.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // An array start is also accepted, and its tokens are consumed up to the EndArray at
            // the same depth.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // This object's keys sit exactly one level below its opening token. With the object at
            // depth 0, its keys are at depth 1, while keys inside an unrecognised nested object
            // are at depth 2. Those deeper keys fall through here, so that nested object is walked
            // past without being recorded.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the key onto its value, so every case below starts with the reader on
                // the value token.
                utf8JsonReader.Read();

                // Matching is exact and case-sensitive, and unknown keys hit the default case and
                // are ignored. If a key repeats, the later value replaces the earlier one.
                switch (propertyName)
                {
                    case "id":
                        // A JSON null becomes an Option holding null rather than a default Option,
                        // so the check after the loop can reject it. GetInt64 throws if the number
                        // cannot be represented as a long.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "pinned":
                        pinned = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "repository":
                        // The serializer reads the whole nested object using whatever converter
                        // the options supply for Repository. It leaves the reader on that object's
                        // closing brace, and the outer loop continues past it.
                        repository = new Client.Option<Repository>(JsonSerializer.Deserialize<Repository>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "subject":
                        subject = new Client.Option<NotificationSubject>(JsonSerializer.Deserialize<NotificationSubject>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "unread":
                        unread = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "updated_at":
                        // A non-null value is parsed by the serializer with the given options, not
                        // with UpdatedAtFormat, which only governs writing.
                        updatedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "url":
                        // GetString returns null for a JSON null token, so a null url yields an
                        // Option with a null value, which is rejected below.
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        // These checks run after the whole object has been consumed. A key present with a null
        // value throws ArgumentNullException named after the local variable, while an absent key
        // keeps its default Option and passes.
        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class NotificationThread.");

        if (pinned.IsSet && pinned.Value == null)
            throw new ArgumentNullException(nameof(pinned), "Property is not nullable for class NotificationThread.");

        if (repository.IsSet && repository.Value == null)
            throw new ArgumentNullException(nameof(repository), "Property is not nullable for class NotificationThread.");

        if (subject.IsSet && subject.Value == null)
            throw new ArgumentNullException(nameof(subject), "Property is not nullable for class NotificationThread.");

        if (unread.IsSet && unread.Value == null)
            throw new ArgumentNullException(nameof(unread), "Property is not nullable for class NotificationThread.");

        if (updatedAt.IsSet && updatedAt.Value == null)
            throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class NotificationThread.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class NotificationThread.");

        // The Options are handed over unchanged, so the record of which keys were present survives
        // into the new object.
        return new NotificationThread(id, pinned, repository, subject, unread, updatedAt, url);
    }

    /// <summary>
    /// Serializes a <see cref="NotificationThread" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="notificationThread"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, NotificationThread notificationThread, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties writes only keys and values, so the enclosing braces are written here
        // around it.
        writer.WriteStartObject();

        WriteProperties(writer, notificationThread, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="NotificationThread" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="notificationThread"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, NotificationThread notificationThread, JsonSerializerOptions jsonSerializerOptions)
    {
        // Repository, Subject and Url are checked before any property is written. If one of them
        // is set but null, ArgumentNullException is thrown with no key of this object yet emitted.
        if (notificationThread.RepositoryOption.IsSet && notificationThread.Repository == null)
            throw new ArgumentNullException(nameof(notificationThread.Repository), "Property is required for class NotificationThread.");

        if (notificationThread.SubjectOption.IsSet && notificationThread.Subject == null)
            throw new ArgumentNullException(nameof(notificationThread.Subject), "Property is required for class NotificationThread.");

        if (notificationThread.UrlOption.IsSet && notificationThread.Url == null)
            throw new ArgumentNullException(nameof(notificationThread.Url), "Property is required for class NotificationThread.");

        // Each key is written only when its Option is set, and always in this fixed order
        // regardless of the order it was read in. The nullable number is unwrapped with .Value.
        if (notificationThread.IdOption.IsSet)
            writer.WriteNumber("id", notificationThread.IdOption.Value!.Value);

        if (notificationThread.PinnedOption.IsSet)
            writer.WriteBoolean("pinned", notificationThread.PinnedOption.Value!.Value);

        if (notificationThread.RepositoryOption.IsSet)
        {
            writer.WritePropertyName("repository");
            // The nested value goes through the serializer with the same options, so it uses
            // whatever converter is registered for Repository.
            JsonSerializer.Serialize(writer, notificationThread.Repository, jsonSerializerOptions);
        }

        if (notificationThread.SubjectOption.IsSet)
        {
            writer.WritePropertyName("subject");
            JsonSerializer.Serialize(writer, notificationThread.Subject, jsonSerializerOptions);
        }

        if (notificationThread.UnreadOption.IsSet)
            writer.WriteBoolean("unread", notificationThread.UnreadOption.Value!.Value);

        // The date is formatted with the static UpdatedAtFormat, which every converter instance
        // shares, and with the invariant culture, so the output does not depend on the machine's
        // culture. The seven f's always give seven fraction digits, for example ".5000000" for
        // half a second. K writes "Z" for a UTC value, an offset such as "+02:00" for a local one,
        // and nothing for an unspecified kind.
        if (notificationThread.UpdatedAtOption.IsSet)
            writer.WriteString("updated_at", notificationThread.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        // A set Url has already been checked as non-null above, so this writes a JSON string
        // rather than a null.
        if (notificationThread.UrlOption.IsSet)
            writer.WriteString("url", notificationThread.Url);
    }
}
