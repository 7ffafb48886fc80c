/*
 * PayloadCommit holds seven optional commit fields, each wrapped in a Client.Option so that an
 * absent field differs from a supplied one, with public properties reading and writing through
 * those wrappers. PayloadCommitJsonConverter reads one JSON object by collecting its top-level
 * properties into local Options. It hands author, committer and verification to nested
 * deserialization, and rejects JSON nulls for every field except verification. Write opens an
 * object and calls WriteProperties, which validates the string and user fields, then writes only
 * set fields and formats Timestamp with the static TimestampFormat. Verification alone may hold
 * null, and it is written back as an explicit JSON null.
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
/// PayloadCommit represents a commit
/// </summary>
public partial class PayloadCommit : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PayloadCommit" /> class.
    /// </summary>
    /// <param name="author">author</param>
    /// <param name="committer">committer</param>
    /// <param name="id">id</param>
    /// <param name="message">message</param>
    /// <param name="timestamp">timestamp</param>
    /// <param name="url">url</param>
    /// <param name="verification">verification</param>
    [JsonConstructor]
    public PayloadCommit(Client.Option<PayloadUser> author = default, Client.Option<PayloadUser> committer = default, Client.Option<string> id = default, Client.Option<string> message = default, Client.Option<DateTime?> timestamp = default, Client.Option<string> url = default, Client.Option<PayloadCommitVerification> verification = default)
    {
        // Options are kept as given. A default argument leaves the field unset, and that field is
        // then omitted on output.
        AuthorOption = author;
        CommitterOption = committer;
        IdOption = id;
        MessageOption = message;
        TimestampOption = timestamp;
        UrlOption = url;
        VerificationOption = verification;
    }

    /// <summary>
    /// Used to track the state of Author
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<PayloadUser> AuthorOption { get; private set; }

    /// <summary>
    /// Gets or Sets Author
    /// </summary>
    [JsonPropertyName("author")]
    public PayloadUser Author { get { return this.AuthorOption; } set { this.AuthorOption = new(value); } }

    /// <summary>
    /// Used to track the state of Committer
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<PayloadUser> CommitterOption { get; private set; }

    /// <summary>
    /// Gets or Sets Committer
    /// </summary>
    [JsonPropertyName("committer")]
    public PayloadUser Committer { get { return this.CommitterOption; } set { this.CommitterOption = new(value); } }

    /// <summary>
    /// Used to track the state of Id
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> IdOption { get; private set; }

    /// <summary>
    /// Gets or Sets Id
    /// </summary>
    [JsonPropertyName("id")]
    public string Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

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
    /// Used to track the state of Timestamp
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> TimestampOption { get; private set; }

    /// <summary>
    /// Gets or Sets Timestamp
    /// </summary>
    [JsonPropertyName("timestamp")]
    public DateTime? Timestamp { get { return this.TimestampOption; } set { this.TimestampOption = new(value); } }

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
    /// Used to track the state of Verification
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<PayloadCommitVerification> VerificationOption { get; private set; }

    /// <summary>
    /// Gets or Sets Verification
    /// </summary>
    [JsonPropertyName("verification")]
    public PayloadCommitVerification Verification { get { return this.VerificationOption; } set { this.VerificationOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Author, Committer and Verification contribute their own ToString text. A null value
        // leaves its line blank after the label.
        StringBuilder sb = new StringBuilder();
        sb.Append("class PayloadCommit {\n");
        sb.Append("  Author: ").Append(Author).Append("\n");
        sb.Append("  Committer: ").Append(Committer).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
        // Timestamp is formatted with the current culture here, not with TimestampFormat.
        sb.Append("  Timestamp: ").Append(Timestamp).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
        sb.Append("  Verification: ").Append(Verification).Append("\n");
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
        // The iterator is empty, so validating a PayloadCommit reports no errors whatever its
        // contents.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="PayloadCommit" />
/// </summary>
public class PayloadCommitJsonConverter : JsonConverter<PayloadCommit>
{
    /// <summary>
    /// The format to use to serialize Timestamp
    /// </summary>
    public static string TimestampFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="PayloadCommit" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override PayloadCommit Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The properties of this commit sit exactly one level deeper than this depth, and the loop
        // ends at the end token back at this depth.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Anything but an object or array start, such as null or a string, throws JsonException at
        // once.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local stays unset until its name is seen, so fields missing from the JSON are later
        // left out by WriteProperties.
        Client.Option<PayloadUser> author = default;
        Client.Option<PayloadUser> committer = default;
        Client.Option<string> id = default;
        Client.Option<string> message = default;
        Client.Option<DateTime?> timestamp = default;
        Client.Option<string> url = default;
        Client.Option<PayloadCommitVerification> verification = default;

        while (utf8JsonReader.Read())
        {
            // For example, with this object opened at depth 2, an unknown nested object closes at
            // depth 3 and is passed over. The EndObject back at depth 2 ends the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // An array start never yields a property name at the next depth. Only the matching
            // EndArray stops the loop, and the commit comes back with no fields set.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Property names deeper than one level belong to nested values and are ignored.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Steps onto the value token. After the switch, the loop's Read moves past a
                // scalar value, while nested deserialization has already consumed an object value.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "author":
                        // Author and committer are read by the serializer with the same options. A
                        // JSON null yields null, which the check after the loop rejects.
                        author = new Client.Option<PayloadUser>(JsonSerializer.Deserialize<PayloadUser>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "committer":
                        committer = new Client.Option<PayloadUser>(JsonSerializer.Deserialize<PayloadUser>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "id":
                        // A JSON null gives null through GetString and is rejected later. A
                        // non-string token throws InvalidOperationException.
                        id = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "message":
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "timestamp":
                        // A null token is stored as a set Option holding null instead of going to
                        // the serializer. Anything else must satisfy the serializer's DateTime
                        // conversion.
                        timestamp = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "verification":
                        // Verification is read like author, but no check after the loop rejects a
                        // null result. A JSON null therefore stays as a set Option holding null.
                        verification = new Client.Option<PayloadCommitVerification>(JsonSerializer.Deserialize<PayloadCommitVerification>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        // Unrecognised names are skipped, and the loop walks past their values.
                        break;
                }
            }
        }

        // Six of the seven fields are checked here, all but verification. A present-but-null field
        // throws ArgumentNullException with the local variable's name, while absent fields pass.
        if (author.IsSet && author.Value == null)
            throw new ArgumentNullException(nameof(author), "Property is not nullable for class PayloadCommit.");

        if (committer.IsSet && committer.Value == null)
            throw new ArgumentNullException(nameof(committer), "Property is not nullable for class PayloadCommit.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class PayloadCommit.");

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class PayloadCommit.");

        // Timestamp accepts no null while reading, even though the property type is DateTime?.
        if (timestamp.IsSet && timestamp.Value == null)
            throw new ArgumentNullException(nameof(timestamp), "Property is not nullable for class PayloadCommit.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class PayloadCommit.");

        // Verification may arrive here set to null. The commit keeps that state, and
        // WriteProperties later emits it as a JSON null.
        return new PayloadCommit(author, committer, id, message, timestamp, url, verification);
    }

    /// <summary>
    /// Serializes a <see cref="PayloadCommit" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="payloadCommit"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, PayloadCommit payloadCommit, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write provides the braces. WriteProperties writes none, so it needs an object already
        // open on the writer.
        writer.WriteStartObject();

        WriteProperties(writer, payloadCommit, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="PayloadCommit" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="payloadCommit"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, PayloadCommit payloadCommit, JsonSerializerOptions jsonSerializerOptions)
    {
        // All guards run before the first property is written. Timestamp and Verification are not
        // guarded here, and a null Verification is handled further down.
        if (payloadCommit.AuthorOption.IsSet && payloadCommit.Author == null)
            throw new ArgumentNullException(nameof(payloadCommit.Author), "Property is required for class PayloadCommit.");

        if (payloadCommit.CommitterOption.IsSet && payloadCommit.Committer == null)
            throw new ArgumentNullException(nameof(payloadCommit.Committer), "Property is required for class PayloadCommit.");

        if (payloadCommit.IdOption.IsSet && payloadCommit.Id == null)
            throw new ArgumentNullException(nameof(payloadCommit.Id), "Property is required for class PayloadCommit.");

        if (payloadCommit.MessageOption.IsSet && payloadCommit.Message == null)
            throw new ArgumentNullException(nameof(payloadCommit.Message), "Property is required for class PayloadCommit.");

        if (payloadCommit.UrlOption.IsSet && payloadCommit.Url == null)
            throw new ArgumentNullException(nameof(payloadCommit.Url), "Property is required for class PayloadCommit.");

        // Each user is written by naming the property and letting the serializer produce the
        // nested value with the same options.
        if (payloadCommit.AuthorOption.IsSet)
        {
            writer.WritePropertyName("author");
            JsonSerializer.Serialize(writer, payloadCommit.Author, jsonSerializerOptions);
        }

        if (payloadCommit.CommitterOption.IsSet)
        {
            writer.WritePropertyName("committer");
            JsonSerializer.Serialize(writer, payloadCommit.Committer, jsonSerializerOptions);
        }

        if (payloadCommit.IdOption.IsSet)
            writer.WriteString("id", payloadCommit.Id);

        if (payloadCommit.MessageOption.IsSet)
            writer.WriteString("message", payloadCommit.Message);

        // Timestamp becomes a string via the static TimestampFormat and the invariant culture. The
        // format gives seven fraction digits, then Z for a UTC value, an offset such as +02:00 for
        // a local value, or nothing for an unspecified one. Reading goes through the serializer
        // instead, so a format it cannot parse will not read back.
        if (payloadCommit.TimestampOption.IsSet)
            writer.WriteString("timestamp", payloadCommit.TimestampOption.Value!.Value.ToString(TimestampFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (payloadCommit.UrlOption.IsSet)
            writer.WriteString("url", payloadCommit.Url);

        // The else belongs to the inner if. A set Verification with a value is serialized as an
        // object, a set Verification holding null is written as an explicit null, and an unset one
        // writes nothing.
        if (payloadCommit.VerificationOption.IsSet)
            if (payloadCommit.VerificationOption.Value != null)
            {
                writer.WritePropertyName("verification");
                JsonSerializer.Serialize(writer, payloadCommit.Verification, jsonSerializerOptions);
            }
            else
                writer.WriteNull("verification");
    }
}
