/*
 * Holds a wiki page's metadata (title, sub-URL, HTML URL and last commit) and converts it to and
 * from JSON by hand. Each property is backed by a Client.Option that records whether a value was
 * given, so the converter can tell an absent field from one that was set. Read fills an Option
 * only for keys it meets at the object's top level, and it rejects keys that arrive as null.
 * WriteProperties emits only the Options that are set, so a read followed by a write keeps absent
 * fields absent.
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
/// WikiPageMetaData wiki page meta information
/// </summary>
public partial class WikiPageMetaData : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="WikiPageMetaData" /> class.
    /// </summary>
    /// <param name="title">title</param>
    /// <param name="subUrl">subUrl</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="lastCommit">lastCommit</param>
    [JsonConstructor]
    public WikiPageMetaData(Client.Option<string> title = default, Client.Option<string> subUrl = default, Client.Option<string> htmlUrl = default, Client.Option<WikiCommit> lastCommit = default)
    {
        // The Options are stored as given, so the set-state of each Option the caller passes
        // decides whether WriteProperties emits that field.
        TitleOption = title;
        SubUrlOption = subUrl;
        HtmlUrlOption = htmlUrl;
        LastCommitOption = lastCommit;
    }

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
    /// Used to track the state of SubUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> SubUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets SubUrl
    /// </summary>
    [JsonPropertyName("sub_url")]
    public string SubUrl { get { return this.SubUrlOption; } set { this.SubUrlOption = new(value); } }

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
    /// Used to track the state of LastCommit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<WikiCommit> LastCommitOption { get; private set; }

    /// <summary>
    /// Gets or Sets LastCommit
    /// </summary>
    [JsonPropertyName("last_commit")]
    public WikiCommit LastCommit { get { return this.LastCommitOption; } set { this.LastCommitOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Renders one property per line, and LastCommit is appended through its own ToString. A
        // null value appends nothing, which leaves just the label.
        StringBuilder sb = new StringBuilder();
        sb.Append("class WikiPageMetaData {\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
        sb.Append("  SubUrl: ").Append(SubUrl).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  LastCommit: ").Append(LastCommit).Append("\n");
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
        // No rules are declared, so validation always succeeds with an empty result.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="WikiPageMetaData" />
/// </summary>
public class WikiPageMetaDataJsonConverter : JsonConverter<WikiPageMetaData>
{
    /// <summary>
    /// Deserializes json to <see cref="WikiPageMetaData" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override WikiPageMetaData Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is kept so that only the matching closing token ends the
        // loop. It also means only property names exactly one level deeper are read, so keys
        // inside nested values are passed over.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // An array start is accepted too. Inside an array no property name sits exactly one level
        // down, so every field stays unset and an empty object is returned.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each field is replaced only when its key is found. If a key appears twice, the last
        // value wins.
        Client.Option<string> title = default;
        Client.Option<string> subUrl = default;
        Client.Option<string> htmlUrl = default;
        Client.Option<WikiCommit> lastCommit = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Advances onto the value. For last_commit the reader now sits on the value's
                // start token, and JsonSerializer.Deserialize consumes it up to its end, so the
                // loop resumes after the whole nested object.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "title":
                        // GetString throws InvalidOperationException if the value is a number, a
                        // bool or an object. A JSON null gives null, which the checks after the
                        // loop reject.
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "sub_url":
                        subUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "html_url":
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "last_commit":
                        lastCommit = new Client.Option<WikiCommit>(JsonSerializer.Deserialize<WikiCommit>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unknown keys are ignored. Their nested tokens are read by the loop and
                    // skipped by the depth check.
                    default:
                        break;
                }
            }
        }

        // Only keys that were present were replaced by a newly created Option, so this rejects a
        // present key whose value was JSON null. For example, {"title":null} throws here, while
        // leaving out "title" passes.
        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class WikiPageMetaData.");

        if (subUrl.IsSet && subUrl.Value == null)
            throw new ArgumentNullException(nameof(subUrl), "Property is not nullable for class WikiPageMetaData.");

        if (htmlUrl.IsSet && htmlUrl.Value == null)
            throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class WikiPageMetaData.");

        if (lastCommit.IsSet && lastCommit.Value == null)
            throw new ArgumentNullException(nameof(lastCommit), "Property is not nullable for class WikiPageMetaData.");

        // The Options themselves are passed on, so the set-state read from the JSON carries into
        // the object.
        return new WikiPageMetaData(title, subUrl, htmlUrl, lastCommit);
    }

    /// <summary>
    /// Serializes a <see cref="WikiPageMetaData" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="wikiPageMetaData"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, WikiPageMetaData wikiPageMetaData, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties writes no braces of its own, so the object start and end are added here.
        writer.WriteStartObject();

        WriteProperties(writer, wikiPageMetaData, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="WikiPageMetaData" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="wikiPageMetaData"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, WikiPageMetaData wikiPageMetaData, JsonSerializerOptions jsonSerializerOptions)
    {
        // A property setter wraps even a null value in a new Option, so assigning null marks the
        // field as set. This throws instead of writing a JSON null.
        if (wikiPageMetaData.TitleOption.IsSet && wikiPageMetaData.Title == null)
            throw new ArgumentNullException(nameof(wikiPageMetaData.Title), "Property is required for class WikiPageMetaData.");

        if (wikiPageMetaData.SubUrlOption.IsSet && wikiPageMetaData.SubUrl == null)
            throw new ArgumentNullException(nameof(wikiPageMetaData.SubUrl), "Property is required for class WikiPageMetaData.");

        if (wikiPageMetaData.HtmlUrlOption.IsSet && wikiPageMetaData.HtmlUrl == null)
            throw new ArgumentNullException(nameof(wikiPageMetaData.HtmlUrl), "Property is required for class WikiPageMetaData.");

        if (wikiPageMetaData.LastCommitOption.IsSet && wikiPageMetaData.LastCommit == null)
            throw new ArgumentNullException(nameof(wikiPageMetaData.LastCommit), "Property is required for class WikiPageMetaData.");

        // Unset fields are left out rather than written as null, so a field missing from the input
        // stays missing after a round trip.
        if (wikiPageMetaData.TitleOption.IsSet)
            writer.WriteString("title", wikiPageMetaData.Title);

        if (wikiPageMetaData.SubUrlOption.IsSet)
            writer.WriteString("sub_url", wikiPageMetaData.SubUrl);

        if (wikiPageMetaData.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", wikiPageMetaData.HtmlUrl);

        if (wikiPageMetaData.LastCommitOption.IsSet)
        {
            writer.WritePropertyName("last_commit");
            // LastCommit goes through the serializer with the same options, so any converter
            // registered there for WikiCommit is used.
            JsonSerializer.Serialize(writer, wikiPageMetaData.LastCommit, jsonSerializerOptions);
        }
    }
}
