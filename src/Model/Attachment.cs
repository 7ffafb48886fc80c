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
/// Attachment a generic attachment
/// </summary>
public partial class Attachment : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Attachment" /> class.
    /// </summary>
    /// <param name="browserDownloadUrl">browserDownloadUrl</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="size">size</param>
    [JsonConstructor]
    public Attachment(Client.Option<string> browserDownloadUrl = default, Client.Option<DateTime?> createdAt = default, Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<long?> size = default)
    {
        BrowserDownloadUrlOption = browserDownloadUrl;
        CreatedAtOption = createdAt;
        IdOption = id;
        NameOption = name;
        SizeOption = size;
    }

    /// <summary>
    /// Used to track the state of BrowserDownloadUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BrowserDownloadUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets BrowserDownloadUrl
    /// </summary>
    [JsonPropertyName("browser_download_url")]
    public string BrowserDownloadUrl { get { return this.BrowserDownloadUrlOption; } set { this.BrowserDownloadUrlOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Attachment {\n");
        sb.Append("  BrowserDownloadUrl: ").Append(BrowserDownloadUrl).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Size: ").Append(Size).Append("\n");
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
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="Attachment" />
/// </summary>
public class AttachmentJsonConverter : JsonConverter<Attachment>
{
    /// <summary>
    /// The format to use to serialize CreatedAt
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="Attachment" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Attachment Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> browserDownloadUrl = default;
        Client.Option<DateTime?> createdAt = default;
        Client.Option<long?> id = default;
        Client.Option<string> name = default;
        Client.Option<long?> size = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "browser_download_url":
                        browserDownloadUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "created_at":
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "id":
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "size":
                        size = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    default:
                        break;
                }
            }
        }

        if (browserDownloadUrl.IsSet && browserDownloadUrl.Value == null)
            throw new ArgumentNullException(nameof(browserDownloadUrl), "Property is not nullable for class Attachment.");

        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class Attachment.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Attachment.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class Attachment.");

        if (size.IsSet && size.Value == null)
            throw new ArgumentNullException(nameof(size), "Property is not nullable for class Attachment.");

        return new Attachment(browserDownloadUrl, createdAt, id, name, size);
    }

    /// <summary>
    /// Serializes a <see cref="Attachment" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="attachment"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Attachment attachment, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, attachment, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Attachment" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="attachment"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Attachment attachment, JsonSerializerOptions jsonSerializerOptions)
    {
        if (attachment.BrowserDownloadUrlOption.IsSet && attachment.BrowserDownloadUrl == null)
            throw new ArgumentNullException(nameof(attachment.BrowserDownloadUrl), "Property is required for class Attachment.");

        if (attachment.NameOption.IsSet && attachment.Name == null)
            throw new ArgumentNullException(nameof(attachment.Name), "Property is required for class Attachment.");

        if (attachment.BrowserDownloadUrlOption.IsSet)
            writer.WriteString("browser_download_url", attachment.BrowserDownloadUrl);

        if (attachment.CreatedAtOption.IsSet)
            writer.WriteString("created_at", attachment.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (attachment.IdOption.IsSet)
            writer.WriteNumber("id", attachment.IdOption.Value!.Value);

        if (attachment.NameOption.IsSet)
            writer.WriteString("name", attachment.Name);

        if (attachment.SizeOption.IsSet)
            writer.WriteNumber("size", attachment.SizeOption.Value!.Value);
    }
}
