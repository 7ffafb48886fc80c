/*
 * Holds the fields of an annotated tag and converts them to and from JSON. Each field is stored as
 * a Client.Option, so a field that was never given can be told apart from one given explicitly.
 * The converter's Read walks one JSON object, fills a local option per known key, rejects explicit
 * nulls for every field except verification, and passes the options to the constructor. Write and
 * WriteProperties emit only the fields whose option is set, after checking all the null rules
 * first.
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
/// AnnotatedTag represents an annotated tag
/// </summary>
public partial class AnnotatedTag : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AnnotatedTag" /> class.
    /// </summary>
    /// <param name="message">message</param>
    /// <param name="varObject">varObject</param>
    /// <param name="sha">sha</param>
    /// <param name="tag">tag</param>
    /// <param name="tagger">tagger</param>
    /// <param name="url">url</param>
    /// <param name="verification">verification</param>
    [JsonConstructor]
    public AnnotatedTag(Client.Option<string> message = default, Client.Option<AnnotatedTagObject> varObject = default, Client.Option<string> sha = default, Client.Option<string> tag = default, Client.Option<CommitUser> tagger = default, Client.Option<string> url = default, Client.Option<PayloadCommitVerification> verification = default)
    {
        // The options are stored as passed, so a parameter left at its default stays unset and
        // WriteProperties will leave that key out of the JSON.
        MessageOption = message;
        ObjectOption = varObject;
        ShaOption = sha;
        TagOption = tag;
        TaggerOption = tagger;
        UrlOption = url;
        VerificationOption = verification;
    }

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
    /// Used to track the state of Object
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<AnnotatedTagObject> ObjectOption { get; private set; }

    /// <summary>
    /// Gets or Sets Object
    /// </summary>
    [JsonPropertyName("object")]
    public AnnotatedTagObject Object { get { return this.ObjectOption; } set { this.ObjectOption = new(value); } }

    /// <summary>
    /// Used to track the state of Sha
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ShaOption { get; private set; }

    /// <summary>
    /// Gets or Sets Sha
    /// </summary>
    [JsonPropertyName("sha")]
    public string Sha { get { return this.ShaOption; } set { this.ShaOption = new(value); } }

    /// <summary>
    /// Used to track the state of Tag
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TagOption { get; private set; }

    /// <summary>
    /// Gets or Sets Tag
    /// </summary>
    [JsonPropertyName("tag")]
    public string Tag { get { return this.TagOption; } set { this.TagOption = new(value); } }

    /// <summary>
    /// Used to track the state of Tagger
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<CommitUser> TaggerOption { get; private set; }

    /// <summary>
    /// Gets or Sets Tagger
    /// </summary>
    [JsonPropertyName("tagger")]
    public CommitUser Tagger { get { return this.TaggerOption; } set { this.TaggerOption = new(value); } }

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
        // Each value is appended through StringBuilder.Append(object), so a null field prints as
        // nothing after its label and the nested Object, Tagger and Verification print through
        // their own ToString.
        StringBuilder sb = new StringBuilder();
        sb.Append("class AnnotatedTag {\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
        sb.Append("  Object: ").Append(Object).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  Tag: ").Append(Tag).Append("\n");
        sb.Append("  Tagger: ").Append(Tagger).Append("\n");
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
        // No rules are checked here, so validation of this type always yields an empty result
        // list.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="AnnotatedTag" />
/// </summary>
public class AnnotatedTagJsonConverter : JsonConverter<AnnotatedTag>
{
    /// <summary>
    /// Deserializes json to <see cref="AnnotatedTag" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override AnnotatedTag Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is kept so the loop can tell this object's own keys and
        // closing token from those of nested values.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // The reader must sit on the opening token when Read is called; any other token, including
        // a JSON null, is rejected.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local stays at its default unless its key appears, which is how the null checks
        // below know whether a key was present.
        Client.Option<string> message = default;
        Client.Option<AnnotatedTagObject> varObject = default;
        Client.Option<string> sha = default;
        Client.Option<string> tag = default;
        Client.Option<CommitUser> tagger = default;
        Client.Option<string> url = default;
        Client.Option<PayloadCommitVerification> verification = default;

        // Each pass reads one token; nested values of unknown keys are walked token by token and
        // their own keys are skipped by the depth test.
        while (utf8JsonReader.Read())
        {
            // Only the end token at the starting depth ends the loop; closing tokens of nested
            // values come at deeper levels and are passed over.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only keys exactly one level below the start belong to this object. For
            // {"sha":"a","extra":{"sha":null}} starting at depth 0, the outer sha is at depth 1
            // and is read, while the inner sha is at depth 2 and ignored.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves the reader from the key onto its value, which the switch below reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "message":
                        // For a JSON null, GetString returns null, so the option is set with a
                        // null value and the check after the loop throws.
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "object":
                        // Deserialize consumes the whole nested value, leaving the reader on its
                        // last token so the next Read continues after it.
                        varObject = new Client.Option<AnnotatedTagObject>(JsonSerializer.Deserialize<AnnotatedTagObject>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "sha":
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "tag":
                        tag = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "tagger":
                        tagger = new Client.Option<CommitUser>(JsonSerializer.Deserialize<CommitUser>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "verification":
                        // Unlike the other fields, verification has no null check below, so a JSON
                        // null is kept as a set option with a null value.
                        verification = new Client.Option<PayloadCommitVerification>(JsonSerializer.Deserialize<PayloadCommitVerification>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unknown keys are ignored, so extra fields in the payload do not cause an
                    // error.
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object has been read, so an explicit null anywhere
        // rejects the result even if every other field was valid.
        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class AnnotatedTag.");

        if (varObject.IsSet && varObject.Value == null)
            throw new ArgumentNullException(nameof(varObject), "Property is not nullable for class AnnotatedTag.");

        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class AnnotatedTag.");

        if (tag.IsSet && tag.Value == null)
            throw new ArgumentNullException(nameof(tag), "Property is not nullable for class AnnotatedTag.");

        if (tagger.IsSet && tagger.Value == null)
            throw new ArgumentNullException(nameof(tagger), "Property is not nullable for class AnnotatedTag.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class AnnotatedTag.");

        // A key missing from the JSON leaves its option unset, so every field of this type is
        // optional on input.
        return new AnnotatedTag(message, varObject, sha, tag, tagger, url, verification);
    }

    /// <summary>
    /// Serializes a <see cref="AnnotatedTag" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="annotatedTag"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, AnnotatedTag annotatedTag, JsonSerializerOptions jsonSerializerOptions)
    {
        // The braces are written here and the keys by WriteProperties, so the same keys can be
        // written without braces into an object the caller has already opened.
        writer.WriteStartObject();

        WriteProperties(writer, annotatedTag, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="AnnotatedTag" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="annotatedTag"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, AnnotatedTag annotatedTag, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null rules are checked before any key is written, so a failure never leaves only
        // some of this object's keys written.
        if (annotatedTag.MessageOption.IsSet && annotatedTag.Message == null)
            throw new ArgumentNullException(nameof(annotatedTag.Message), "Property is required for class AnnotatedTag.");

        if (annotatedTag.ObjectOption.IsSet && annotatedTag.Object == null)
            throw new ArgumentNullException(nameof(annotatedTag.Object), "Property is required for class AnnotatedTag.");

        if (annotatedTag.ShaOption.IsSet && annotatedTag.Sha == null)
            throw new ArgumentNullException(nameof(annotatedTag.Sha), "Property is required for class AnnotatedTag.");

        if (annotatedTag.TagOption.IsSet && annotatedTag.Tag == null)
            throw new ArgumentNullException(nameof(annotatedTag.Tag), "Property is required for class AnnotatedTag.");

        if (annotatedTag.TaggerOption.IsSet && annotatedTag.Tagger == null)
            throw new ArgumentNullException(nameof(annotatedTag.Tagger), "Property is required for class AnnotatedTag.");

        if (annotatedTag.UrlOption.IsSet && annotatedTag.Url == null)
            throw new ArgumentNullException(nameof(annotatedTag.Url), "Property is required for class AnnotatedTag.");

        // A field is written only when its option is set, so fields left at the constructor
        // default are left out rather than written as null.
        if (annotatedTag.MessageOption.IsSet)
            writer.WriteString("message", annotatedTag.Message);

        if (annotatedTag.ObjectOption.IsSet)
        {
            writer.WritePropertyName("object");
            // The nested value is written through the serializer with the caller's options, so any
            // converter registered for AnnotatedTagObject is used.
            JsonSerializer.Serialize(writer, annotatedTag.Object, jsonSerializerOptions);
        }

        if (annotatedTag.ShaOption.IsSet)
            writer.WriteString("sha", annotatedTag.Sha);

        if (annotatedTag.TagOption.IsSet)
            writer.WriteString("tag", annotatedTag.Tag);

        if (annotatedTag.TaggerOption.IsSet)
        {
            writer.WritePropertyName("tagger");
            JsonSerializer.Serialize(writer, annotatedTag.Tagger, jsonSerializerOptions);
        }

        if (annotatedTag.UrlOption.IsSet)
            writer.WriteString("url", annotatedTag.Url);

        // Verification is the only field allowed to be set to null; a null value is written as an
        // explicit JSON null, which Read accepts and keeps.
        if (annotatedTag.VerificationOption.IsSet)
            if (annotatedTag.VerificationOption.Value != null)
            {
                writer.WritePropertyName("verification");
                JsonSerializer.Serialize(writer, annotatedTag.Verification, jsonSerializerOptions);
            }
            else
                writer.WriteNull("verification");
    }
}
