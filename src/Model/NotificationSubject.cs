/*
 * Maps a notification subject's five optional string fields to and from JSON keys html_url, state,
 * title, type and url. Each field is kept in a Client.Option so the model tells "never given"
 * apart from "given", and the plain string property reads and writes through it. On read, the
 * converter fills a local Option per key, rejects any key whose value was null, and passes all
 * five Options to the constructor. On write, WriteProperties first throws if any set field holds
 * null and only then writes the set fields, so unset fields are left out of the output entirely.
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
/// NotificationSubject contains the notification subject (Issue/Pull/Commit)
/// </summary>
public partial class NotificationSubject : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NotificationSubject" /> class.
    /// </summary>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="state">state</param>
    /// <param name="title">title</param>
    /// <param name="type">type</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public NotificationSubject(Client.Option<string> htmlUrl = default, Client.Option<string> state = default, Client.Option<string> title = default, Client.Option<string> type = default, Client.Option<string> url = default)
    {
        // The Options are stored as passed, so Options that Read left at default stay that way and
        // WriteProperties later skips those keys.
        HtmlUrlOption = htmlUrl;
        StateOption = state;
        TitleOption = title;
        TypeOption = type;
        UrlOption = url;
    }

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
    /// Used to track the state of Type
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TypeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Type
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get { return this.TypeOption; } set { this.TypeOption = new(value); } }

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
        // Each line reads through the string property; a null string appends nothing, so an absent
        // field shows as its label alone, e.g. "  Title: ".
        StringBuilder sb = new StringBuilder();
        sb.Append("class NotificationSubject {\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  State: ").Append(State).Append("\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
        sb.Append("  Type: ").Append(Type).Append("\n");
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
        // Yields no results, so validating this type always succeeds.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="NotificationSubject" />
/// </summary>
public class NotificationSubjectJsonConverter : JsonConverter<NotificationSubject>
{
    /// <summary>
    /// Deserializes json to <see cref="NotificationSubject" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override NotificationSubject Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; the loop uses it to find the matching closing token and to
        // pick only this object's own keys.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Any other starting token, such as a bare string or number, fails at once.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // Kept so the loop knows which end token closes the value it started on.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // These stay at default unless their key is seen, so a missing key passes to the
        // constructor as unset.
        Client.Option<string> htmlUrl = default;
        Client.Option<string> state = default;
        Client.Option<string> title = default;
        Client.Option<string> type = default;
        Client.Option<string> url = default;

        // Reads token by token until the closing token at the starting depth or the end of input.
        while (utf8JsonReader.Read())
        {
            // Nested objects also end with EndObject, but only the one at the starting depth stops
            // the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Property names sit one level below the opening token; in
            // {"title":"a","x":{"title":"b"}} with the reader starting at depth 0, the inner title
            // is at depth 2 and is ignored, so Title becomes "a".
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the key to its value so the cases below read the value token.
                utf8JsonReader.Read();

                // A repeated key overwrites the earlier value; unknown keys fall to default and
                // their values are walked past by the outer loop.
                switch (propertyName)
                {
                    case "html_url":
                        // A JSON null gives a null string here, which the checks after the loop
                        // reject; a non-string token makes GetString throw.
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "state":
                        state = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "type":
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown keys are skipped without error.
                    default:
                        break;
                }
            }
        }

        // Present but null is refused: {"html_url":null} throws here, while leaving html_url out
        // gives an unset Option and no error.
        if (htmlUrl.IsSet && htmlUrl.Value == null)
            throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class NotificationSubject.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class NotificationSubject.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class NotificationSubject.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class NotificationSubject.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class NotificationSubject.");

        // Fields whose keys never appeared reach the constructor unset.
        return new NotificationSubject(htmlUrl, state, title, type, url);
    }

    /// <summary>
    /// Serializes a <see cref="NotificationSubject" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="notificationSubject"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, NotificationSubject notificationSubject, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties emits only key/value pairs, so the object braces are written here around
        // them.
        writer.WriteStartObject();

        WriteProperties(writer, notificationSubject, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="NotificationSubject" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="notificationSubject"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, NotificationSubject notificationSubject, JsonSerializerOptions jsonSerializerOptions)
    {
        // Assigning null through a setter marks the field as set, e.g. Url = null; that case
        // throws here rather than writing a null.
        if (notificationSubject.HtmlUrlOption.IsSet && notificationSubject.HtmlUrl == null)
            throw new ArgumentNullException(nameof(notificationSubject.HtmlUrl), "Property is required for class NotificationSubject.");

        if (notificationSubject.StateOption.IsSet && notificationSubject.State == null)
            throw new ArgumentNullException(nameof(notificationSubject.State), "Property is required for class NotificationSubject.");

        if (notificationSubject.TitleOption.IsSet && notificationSubject.Title == null)
            throw new ArgumentNullException(nameof(notificationSubject.Title), "Property is required for class NotificationSubject.");

        if (notificationSubject.TypeOption.IsSet && notificationSubject.Type == null)
            throw new ArgumentNullException(nameof(notificationSubject.Type), "Property is required for class NotificationSubject.");

        // All null checks run before any write, so a bad Url throws before html_url or any other
        // key reaches the writer and no partial object is left behind.
        if (notificationSubject.UrlOption.IsSet && notificationSubject.Url == null)
            throw new ArgumentNullException(nameof(notificationSubject.Url), "Property is required for class NotificationSubject.");

        // Only set fields are written; an instance built with no arguments serializes as {}.
        if (notificationSubject.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", notificationSubject.HtmlUrl);

        if (notificationSubject.StateOption.IsSet)
            writer.WriteString("state", notificationSubject.State);

        if (notificationSubject.TitleOption.IsSet)
            writer.WriteString("title", notificationSubject.Title);

        if (notificationSubject.TypeOption.IsSet)
            writer.WriteString("type", notificationSubject.Type);

        if (notificationSubject.UrlOption.IsSet)
            writer.WriteString("url", notificationSubject.Url);
    }
}
