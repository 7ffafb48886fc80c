/*
 * Models a blob with five optional fields (content, encoding, sha, size and url) and converts it
 * to and from JSON. Each public property is backed by a Client.Option wrapper, so a field that was
 * never assigned differs from one that was assigned. The constructor and the setters fill these
 * wrappers, and the converter checks IsSet to decide which keys to emit. Read collects values into
 * local options, rejects explicit nulls, then passes the options to the constructor. Write opens
 * an object, lets WriteProperties emit the set fields, then closes it.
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
/// GitBlobResponse represents a git blob
/// </summary>
public partial class GitBlobResponse : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GitBlobResponse" /> class.
    /// </summary>
    /// <param name="content">content</param>
    /// <param name="encoding">encoding</param>
    /// <param name="sha">sha</param>
    /// <param name="size">size</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public GitBlobResponse(Client.Option<string> content = default, Client.Option<string> encoding = default, Client.Option<string> sha = default, Client.Option<long?> size = default, Client.Option<string> url = default)
    {
        // Options are stored exactly as passed, so a parameter left at its default stays unset and
        // WriteProperties later leaves that key out of the JSON.
        ContentOption = content;
        EncodingOption = encoding;
        ShaOption = sha;
        SizeOption = size;
        UrlOption = url;
    }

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
    /// Used to track the state of Encoding
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> EncodingOption { get; private set; }

    /// <summary>
    /// Gets or Sets Encoding
    /// </summary>
    [JsonPropertyName("encoding")]
    public string Encoding { get { return this.EncodingOption; } set { this.EncodingOption = new(value); } }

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
    /// Used to track the state of Size
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> SizeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Size
    /// </summary>
    [JsonPropertyName("size")]
    public long? Size { get { return this.SizeOption; } set { this.SizeOption = new(value); } }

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
        // Size is a long?, and StringBuilder.Append of a null nullable appends nothing, so a null
        // size prints as an empty value after the label.
        StringBuilder sb = new StringBuilder();
        sb.Append("class GitBlobResponse {\n");
        sb.Append("  Content: ").Append(Content).Append("\n");
        sb.Append("  Encoding: ").Append(Encoding).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  Size: ").Append(Size).Append("\n");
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
        // Yields no results, so data-annotation validation of this type always passes.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="GitBlobResponse" />
/// </summary>
public class GitBlobResponseJsonConverter : JsonConverter<GitBlobResponse>
{
    /// <summary>
    /// Deserializes json to <see cref="GitBlobResponse" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GitBlobResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token serves two purposes: it marks the matching closing token,
        // and it picks out this object's own keys. For example, an object opened at depth 0 has
        // its property names at depth 1, while keys of a nested value at depth 2 are skipped.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // An opening array is also accepted and walked to its matching end. Element objects sit
        // one level deeper, so their property names fail the depth test and every field comes back
        // unset.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local starts unset, so a key missing from the JSON stays unset and is omitted again
        // when the object is written back.
        Client.Option<string> content = default;
        Client.Option<string> encoding = default;
        Client.Option<string> sha = default;
        Client.Option<long?> size = default;
        Client.Option<string> url = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the property name onto its value, which the switch then reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "content":
                        // A JSON null makes GetString return null, giving a set option that holds
                        // null; the check after the loop rejects it. A non-string token makes
                        // GetString throw InvalidOperationException.
                        content = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "encoding":
                        encoding = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "sha":
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "size":
                        // A null token becomes a set option holding null, which is rejected after
                        // the loop. A number that does not fit in a long makes GetInt64 throw
                        // FormatException.
                        size = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown keys are ignored. If their value is an object or array, the loop
                    // reads through its tokens, but the depth test stops its keys from being taken
                    // as fields.
                    default:
                        break;
                }
            }
        }

        // The null checks run only once the whole object has been read. A key present with a JSON
        // null throws ArgumentNullException, while a key that is absent passes.
        if (content.IsSet && content.Value == null)
            throw new ArgumentNullException(nameof(content), "Property is not nullable for class GitBlobResponse.");

        if (encoding.IsSet && encoding.Value == null)
            throw new ArgumentNullException(nameof(encoding), "Property is not nullable for class GitBlobResponse.");

        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class GitBlobResponse.");

        if (size.IsSet && size.Value == null)
            throw new ArgumentNullException(nameof(size), "Property is not nullable for class GitBlobResponse.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class GitBlobResponse.");

        // The options go to the constructor unchanged, so the IsSet state read from the JSON
        // carries over to the new instance.
        return new GitBlobResponse(content, encoding, sha, size, url);
    }

    /// <summary>
    /// Serializes a <see cref="GitBlobResponse" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gitBlobResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GitBlobResponse gitBlobResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        // The object braces are written here; WriteProperties writes only key-value pairs into
        // whatever object is currently open.
        writer.WriteStartObject();

        WriteProperties(writer, gitBlobResponse, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GitBlobResponse" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gitBlobResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GitBlobResponse gitBlobResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        // These checks cover the four string fields: a field that is set but holds null throws
        // before any key is written. Size is not checked here. A set Size holding null reaches the
        // .Value unwrap below, which throws InvalidOperationException.
        if (gitBlobResponse.ContentOption.IsSet && gitBlobResponse.Content == null)
            throw new ArgumentNullException(nameof(gitBlobResponse.Content), "Property is required for class GitBlobResponse.");

        if (gitBlobResponse.EncodingOption.IsSet && gitBlobResponse.Encoding == null)
            throw new ArgumentNullException(nameof(gitBlobResponse.Encoding), "Property is required for class GitBlobResponse.");

        if (gitBlobResponse.ShaOption.IsSet && gitBlobResponse.Sha == null)
            throw new ArgumentNullException(nameof(gitBlobResponse.Sha), "Property is required for class GitBlobResponse.");

        if (gitBlobResponse.UrlOption.IsSet && gitBlobResponse.Url == null)
            throw new ArgumentNullException(nameof(gitBlobResponse.Url), "Property is required for class GitBlobResponse.");

        // Keys are written in the fixed order content, encoding, sha, size, url. An unset field is
        // left out entirely rather than written as null.
        if (gitBlobResponse.ContentOption.IsSet)
            writer.WriteString("content", gitBlobResponse.Content);

        if (gitBlobResponse.EncodingOption.IsSet)
            writer.WriteString("encoding", gitBlobResponse.Encoding);

        if (gitBlobResponse.ShaOption.IsSet)
            writer.WriteString("sha", gitBlobResponse.Sha);

        // The first .Value unwraps the Option and the second unwraps the long?, so the number is
        // written as a plain JSON integer.
        if (gitBlobResponse.SizeOption.IsSet)
            writer.WriteNumber("size", gitBlobResponse.SizeOption.Value!.Value);

        if (gitBlobResponse.UrlOption.IsSet)
            writer.WriteString("url", gitBlobResponse.Url);
    }
}
