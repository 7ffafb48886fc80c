/*
 * Models one repository entry's metadata and content and converts it to and from JSON. Each field
 * is held as a Client.Option so the type can tell a property missing from the JSON apart from one
 * that is present but null. The public properties read through that option, and their setters wrap
 * the new value in a fresh one. The converter's Read walks the top-level properties of an object,
 * builds one option per known key and passes them all to the constructor, while WriteProperties
 * emits only the options that are set. Links, name, path, sha and type are rejected when set to
 * null in both directions, and size is also rejected on read.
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
/// ContentsResponse contains information about a repo's entry's (dir, file, symlink, submodule) metadata and content
/// </summary>
public partial class ContentsResponse : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ContentsResponse" /> class.
    /// </summary>
    /// <param name="links">links</param>
    /// <param name="content">content</param>
    /// <param name="downloadUrl">downloadUrl</param>
    /// <param name="encoding">encoding</param>
    /// <param name="gitUrl">gitUrl</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="name">name</param>
    /// <param name="path">path</param>
    /// <param name="sha">sha</param>
    /// <param name="size">size</param>
    /// <param name="target">target</param>
    /// <param name="type">type</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public ContentsResponse(Client.Option<FileLinksResponse> links = default, Client.Option<string> content = default, Client.Option<string> downloadUrl = default, Client.Option<string> encoding = default, Client.Option<string> gitUrl = default, Client.Option<string> htmlUrl = default, Client.Option<string> name = default, Client.Option<string> path = default, Client.Option<string> sha = default, Client.Option<long?> size = default, Client.Option<string> target = default, Client.Option<string> type = default, Client.Option<string> url = default)
    {
        // Stores each option as given, so an argument left at its default stays as it was and
        // Write later omits that key. An option holding null stays set, which Write turns into an
        // explicit JSON null for the nullable string fields.
        LinksOption = links;
        ContentOption = content;
        DownloadUrlOption = downloadUrl;
        EncodingOption = encoding;
        GitUrlOption = gitUrl;
        HtmlUrlOption = htmlUrl;
        NameOption = name;
        PathOption = path;
        ShaOption = sha;
        SizeOption = size;
        TargetOption = target;
        TypeOption = type;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of Links
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<FileLinksResponse> LinksOption { get; private set; }

    /// <summary>
    /// Gets or Sets Links
    /// </summary>
    [JsonPropertyName("_links")]
    public FileLinksResponse Links { get { return this.LinksOption; } set { this.LinksOption = new(value); } }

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
    /// Used to track the state of DownloadUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DownloadUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets DownloadUrl
    /// </summary>
    [JsonPropertyName("download_url")]
    public string DownloadUrl { get { return this.DownloadUrlOption; } set { this.DownloadUrlOption = new(value); } }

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
    /// Used to track the state of GitUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> GitUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets GitUrl
    /// </summary>
    [JsonPropertyName("git_url")]
    public string GitUrl { get { return this.GitUrlOption; } set { this.GitUrlOption = new(value); } }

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
    /// Used to track the state of Name
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> NameOption { get; private set; }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get { return this.NameOption; } set { this.NameOption = new(value); } }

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
    /// Used to track the state of Target
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TargetOption { get; private set; }

    /// <summary>
    /// Gets or Sets Target
    /// </summary>
    [JsonPropertyName("target")]
    public string Target { get { return this.TargetOption; } set { this.TargetOption = new(value); } }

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
        // Lists every property on its own line, indented two spaces after a "class
        // ContentsResponse {" header. A null value appends nothing after its label, and Links is
        // rendered through its own ToString.
        StringBuilder sb = new StringBuilder();
        sb.Append("class ContentsResponse {\n");
        sb.Append("  Links: ").Append(Links).Append("\n");
        sb.Append("  Content: ").Append(Content).Append("\n");
        sb.Append("  DownloadUrl: ").Append(DownloadUrl).Append("\n");
        sb.Append("  Encoding: ").Append(Encoding).Append("\n");
        sb.Append("  GitUrl: ").Append(GitUrl).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Path: ").Append(Path).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  Size: ").Append(Size).Append("\n");
        sb.Append("  Target: ").Append(Target).Append("\n");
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
        // Yields no results, so data-annotation validation of this type always passes; the null
        // checks that do exist live in the converter below.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="ContentsResponse" />
/// </summary>
public class ContentsResponseJsonConverter : JsonConverter<ContentsResponse>
{
    /// <summary>
    /// Deserializes json to <see cref="ContentsResponse" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ContentsResponse Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token. The loop below uses it both to find the matching closing
        // token and to pick out only this object's own properties, one level deeper.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Any token other than the start of an object or array cannot begin a value this converter
        // consumes, so it throws before reading further.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // Remembered so the loop knows which closing token, EndObject or EndArray, ends the value.
        // For an array start, its elements' property names sit two levels deeper and never match,
        // so the result has every option left at its default.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local starts as the default option. One whose key never appears is passed to the
        // constructor unchanged, so the resulting property stays unset and Write omits it.
        Client.Option<FileLinksResponse> links = default;
        Client.Option<string> content = default;
        Client.Option<string> downloadUrl = default;
        Client.Option<string> encoding = default;
        Client.Option<string> gitUrl = default;
        Client.Option<string> htmlUrl = default;
        Client.Option<string> name = default;
        Client.Option<string> path = default;
        Client.Option<string> sha = default;
        Client.Option<long?> size = default;
        Client.Option<string> target = default;
        Client.Option<string> type = default;
        Client.Option<string> url = default;

        // Reads one token per pass. If the input ends before the matching end token, Read returns
        // false and the loop ends with whatever was collected.
        while (utf8JsonReader.Read())
        {
            // For an object start, only the EndObject at the same depth closes it. The EndObject
            // of a nested value is deeper and does not stop the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only property names exactly one level below the opening token belong to this object.
            // For example, with the object at depth 0, "name" at depth 1 is read, while a "name"
            // inside an unknown key's object value, at depth 2, is skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Advances from the property name to its value, which every case below reads from
                // the current token.
                utf8JsonReader.Read();

                // Keys are matched case-sensitively, and a repeated key overwrites the earlier
                // value. An unknown key is left on its value token; if that value is an object or
                // array, later passes step through its tokens without collecting anything.
                switch (propertyName)
                {
                    case "_links":
                        // Hands the nested object to the serializer with the same options. The
                        // serializer reads through the object's closing token, so the loop resumes
                        // after it. A JSON null yields a set option holding null, which is
                        // rejected below.
                        links = new Client.Option<FileLinksResponse>(JsonSerializer.Deserialize<FileLinksResponse>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "content":
                        // GetString returns null for a JSON null, giving a set option with a null
                        // value, and throws for a number, boolean or other non-string token. The
                        // same holds for every string case below.
                        content = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "download_url":
                        downloadUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "encoding":
                        encoding = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "git_url":
                        gitUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "html_url":
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "path":
                        path = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "sha":
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "size":
                        // Size is the one numeric field. A JSON null gives a set option holding
                        // null; otherwise GetInt64 reads the number and throws if the token is not
                        // a number or does not fit in a long, such as 1.5.
                        size = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "target":
                        target = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "type":
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        // Links, name, path, sha, size and type may be absent but not explicitly null, so a
        // payload like {"name": null} throws here. The remaining strings accept null and keep it
        // as a set option.
        if (links.IsSet && links.Value == null)
            throw new ArgumentNullException(nameof(links), "Property is not nullable for class ContentsResponse.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class ContentsResponse.");

        if (path.IsSet && path.Value == null)
            throw new ArgumentNullException(nameof(path), "Property is not nullable for class ContentsResponse.");

        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class ContentsResponse.");

        if (size.IsSet && size.Value == null)
            throw new ArgumentNullException(nameof(size), "Property is not nullable for class ContentsResponse.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class ContentsResponse.");

        // Arguments are passed by position and all the string options share one type, so their
        // order must follow the constructor's parameter list exactly. Two swapped string options
        // would still compile.
        return new ContentsResponse(links, content, downloadUrl, encoding, gitUrl, htmlUrl, name, path, sha, size, target, type, url);
    }

    /// <summary>
    /// Serializes a <see cref="ContentsResponse" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="contentsResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ContentsResponse contentsResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        // Wraps the members in a single JSON object. WriteProperties writes only the members, so
        // it can also be called where the caller has already opened an object.
        writer.WriteStartObject();

        WriteProperties(writer, contentsResponse, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ContentsResponse" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="contentsResponse"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ContentsResponse contentsResponse, JsonSerializerOptions jsonSerializerOptions)
    {
        // The checks for the five fields that must not be null once set all run before any member
        // is written, so a set null fails before any key reaches the writer.
        if (contentsResponse.LinksOption.IsSet && contentsResponse.Links == null)
            throw new ArgumentNullException(nameof(contentsResponse.Links), "Property is required for class ContentsResponse.");

        if (contentsResponse.NameOption.IsSet && contentsResponse.Name == null)
            throw new ArgumentNullException(nameof(contentsResponse.Name), "Property is required for class ContentsResponse.");

        if (contentsResponse.PathOption.IsSet && contentsResponse.Path == null)
            throw new ArgumentNullException(nameof(contentsResponse.Path), "Property is required for class ContentsResponse.");

        if (contentsResponse.ShaOption.IsSet && contentsResponse.Sha == null)
            throw new ArgumentNullException(nameof(contentsResponse.Sha), "Property is required for class ContentsResponse.");

        if (contentsResponse.TypeOption.IsSet && contentsResponse.Type == null)
            throw new ArgumentNullException(nameof(contentsResponse.Type), "Property is required for class ContentsResponse.");

        // An unset option writes nothing, which keeps an absent property absent on a round trip.
        // The links object itself is serialized with the caller's options.
        if (contentsResponse.LinksOption.IsSet)
        {
            writer.WritePropertyName("_links");
            JsonSerializer.Serialize(writer, contentsResponse.Links, jsonSerializerOptions);
        }

        // For the nullable strings, a set option holding null becomes an explicit null. Content =
        // null writes "content": null, while a never-assigned Content writes no key at all.
        if (contentsResponse.ContentOption.IsSet)
            if (contentsResponse.ContentOption.Value != null)
                writer.WriteString("content", contentsResponse.Content);
            else
                writer.WriteNull("content");

        if (contentsResponse.DownloadUrlOption.IsSet)
            if (contentsResponse.DownloadUrlOption.Value != null)
                writer.WriteString("download_url", contentsResponse.DownloadUrl);
            else
                writer.WriteNull("download_url");

        if (contentsResponse.EncodingOption.IsSet)
            if (contentsResponse.EncodingOption.Value != null)
                writer.WriteString("encoding", contentsResponse.Encoding);
            else
                writer.WriteNull("encoding");

        if (contentsResponse.GitUrlOption.IsSet)
            if (contentsResponse.GitUrlOption.Value != null)
                writer.WriteString("git_url", contentsResponse.GitUrl);
            else
                writer.WriteNull("git_url");

        if (contentsResponse.HtmlUrlOption.IsSet)
            if (contentsResponse.HtmlUrlOption.Value != null)
                writer.WriteString("html_url", contentsResponse.HtmlUrl);
            else
                writer.WriteNull("html_url");

        // No null branch is needed for name, path, sha and type, because the checks above have
        // already thrown for a set null.
        if (contentsResponse.NameOption.IsSet)
            writer.WriteString("name", contentsResponse.Name);

        if (contentsResponse.PathOption.IsSet)
            writer.WriteString("path", contentsResponse.Path);

        if (contentsResponse.ShaOption.IsSet)
            writer.WriteString("sha", contentsResponse.Sha);

        // Writes the size as a JSON number taken from the option's value. Instances produced by
        // Read never carry a set null size, because Read rejects one.
        if (contentsResponse.SizeOption.IsSet)
            writer.WriteNumber("size", contentsResponse.SizeOption.Value!.Value);

        if (contentsResponse.TargetOption.IsSet)
            if (contentsResponse.TargetOption.Value != null)
                writer.WriteString("target", contentsResponse.Target);
            else
                writer.WriteNull("target");

        if (contentsResponse.TypeOption.IsSet)
            writer.WriteString("type", contentsResponse.Type);

        // Keys are emitted in a fixed order ending with url. Read does not depend on this order,
        // since it matches each key by name wherever it appears.
        if (contentsResponse.UrlOption.IsSet)
            if (contentsResponse.UrlOption.Value != null)
                writer.WriteString("url", contentsResponse.Url);
            else
                writer.WriteNull("url");
    }
}
