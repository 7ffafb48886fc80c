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
/// PublicKey publickey is a user key to push code to repository
/// </summary>
public partial class PublicKey : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PublicKey" /> class.
    /// </summary>
    /// <param name="id">id</param>
    /// <param name="title">title</param>
    /// <param name="key">key</param>
    /// <param name="readOnly">readOnly</param>
    /// <param name="fingerprint">fingerprint</param>
    /// <param name="createdAt">createdAt</param>
    [JsonConstructor]
    public PublicKey(Client.Option<long?> id = default, Client.Option<string> title = default, Client.Option<string> key = default, Client.Option<bool?> readOnly = default, Client.Option<string> fingerprint = default, Client.Option<DateTime?> createdAt = default)
    {
        IdOption = id;
        TitleOption = title;
        KeyOption = key;
        ReadOnlyOption = readOnly;
        FingerprintOption = fingerprint;
        CreatedAtOption = createdAt;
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
    /// Used to track the state of Key
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> KeyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Key
    /// </summary>
    [JsonPropertyName("key")]
    public string Key { get { return this.KeyOption; } set { this.KeyOption = new(value); } }

    /// <summary>
    /// Used to track the state of ReadOnly
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ReadOnlyOption { get; private set; }

    /// <summary>
    /// Gets or Sets ReadOnly
    /// </summary>
    [JsonPropertyName("read_only")]
    public bool? ReadOnly { get { return this.ReadOnlyOption; } set { this.ReadOnlyOption = new(value); } }

    /// <summary>
    /// Used to track the state of Fingerprint
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> FingerprintOption { get; private set; }

    /// <summary>
    /// Gets or Sets Fingerprint
    /// </summary>
    [JsonPropertyName("fingerprint")]
    public string Fingerprint { get { return this.FingerprintOption; } set { this.FingerprintOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class PublicKey {\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
        sb.Append("  Key: ").Append(Key).Append("\n");
        sb.Append("  ReadOnly: ").Append(ReadOnly).Append("\n");
        sb.Append("  Fingerprint: ").Append(Fingerprint).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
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
/// A Json converter for type <see cref="PublicKey" />
/// </summary>
public class PublicKeyJsonConverter : JsonConverter<PublicKey>
{
    /// <summary>
    /// The format to use to serialize CreatedAt
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="PublicKey" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override PublicKey Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> id = default;
        Client.Option<string> title = default;
        Client.Option<string> key = default;
        Client.Option<bool?> readOnly = default;
        Client.Option<string> fingerprint = default;
        Client.Option<DateTime?> createdAt = default;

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
                    case "id":
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "key":
                        key = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "read_only":
                        readOnly = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "fingerprint":
                        fingerprint = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "created_at":
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class PublicKey.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class PublicKey.");

        if (key.IsSet && key.Value == null)
            throw new ArgumentNullException(nameof(key), "Property is not nullable for class PublicKey.");

        if (readOnly.IsSet && readOnly.Value == null)
            throw new ArgumentNullException(nameof(readOnly), "Property is not nullable for class PublicKey.");

        if (fingerprint.IsSet && fingerprint.Value == null)
            throw new ArgumentNullException(nameof(fingerprint), "Property is not nullable for class PublicKey.");

        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class PublicKey.");

        return new PublicKey(id, title, key, readOnly, fingerprint, createdAt);
    }

    /// <summary>
    /// Serializes a <see cref="PublicKey" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="publicKey"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, PublicKey publicKey, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, publicKey, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="PublicKey" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="publicKey"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, PublicKey publicKey, JsonSerializerOptions jsonSerializerOptions)
    {
        if (publicKey.TitleOption.IsSet && publicKey.Title == null)
            throw new ArgumentNullException(nameof(publicKey.Title), "Property is required for class PublicKey.");

        if (publicKey.KeyOption.IsSet && publicKey.Key == null)
            throw new ArgumentNullException(nameof(publicKey.Key), "Property is required for class PublicKey.");

        if (publicKey.FingerprintOption.IsSet && publicKey.Fingerprint == null)
            throw new ArgumentNullException(nameof(publicKey.Fingerprint), "Property is required for class PublicKey.");

        if (publicKey.IdOption.IsSet)
            writer.WriteNumber("id", publicKey.IdOption.Value!.Value);

        if (publicKey.TitleOption.IsSet)
            writer.WriteString("title", publicKey.Title);

        if (publicKey.KeyOption.IsSet)
            writer.WriteString("key", publicKey.Key);

        if (publicKey.ReadOnlyOption.IsSet)
            writer.WriteBoolean("read_only", publicKey.ReadOnlyOption.Value!.Value);

        if (publicKey.FingerprintOption.IsSet)
            writer.WriteString("fingerprint", publicKey.Fingerprint);

        if (publicKey.CreatedAtOption.IsSet)
            writer.WriteString("created_at", publicKey.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));
    }
}
