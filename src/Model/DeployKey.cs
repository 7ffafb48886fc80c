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
/// DeployKey a deploy key
/// </summary>
public partial class DeployKey : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DeployKey" /> class.
    /// </summary>
    /// <param name="createdAt">createdAt</param>
    /// <param name="fingerprint">fingerprint</param>
    /// <param name="id">id</param>
    /// <param name="key">key</param>
    /// <param name="readOnly">readOnly</param>
    /// <param name="title">title</param>
    [JsonConstructor]
    public DeployKey(Client.Option<DateTime?> createdAt = default, Client.Option<string> fingerprint = default, Client.Option<long?> id = default, Client.Option<string> key = default, Client.Option<bool?> readOnly = default, Client.Option<string> title = default)
    {
        CreatedAtOption = createdAt;
        FingerprintOption = fingerprint;
        IdOption = id;
        KeyOption = key;
        ReadOnlyOption = readOnly;
        TitleOption = title;
    }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class DeployKey {\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  Fingerprint: ").Append(Fingerprint).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Key: ").Append(Key).Append("\n");
        sb.Append("  ReadOnly: ").Append(ReadOnly).Append("\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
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
/// A Json converter for type <see cref="DeployKey" />
/// </summary>
public class DeployKeyJsonConverter : JsonConverter<DeployKey>
{
    /// <summary>
    /// The format to use to serialize CreatedAt
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="DeployKey" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override DeployKey Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<DateTime?> createdAt = default;
        Client.Option<string> fingerprint = default;
        Client.Option<long?> id = default;
        Client.Option<string> key = default;
        Client.Option<bool?> readOnly = default;
        Client.Option<string> title = default;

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
                    case "created_at":
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "fingerprint":
                        fingerprint = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "key":
                        key = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "read_only":
                        readOnly = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class DeployKey.");

        if (fingerprint.IsSet && fingerprint.Value == null)
            throw new ArgumentNullException(nameof(fingerprint), "Property is not nullable for class DeployKey.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class DeployKey.");

        if (key.IsSet && key.Value == null)
            throw new ArgumentNullException(nameof(key), "Property is not nullable for class DeployKey.");

        if (readOnly.IsSet && readOnly.Value == null)
            throw new ArgumentNullException(nameof(readOnly), "Property is not nullable for class DeployKey.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class DeployKey.");

        return new DeployKey(createdAt, fingerprint, id, key, readOnly, title);
    }

    /// <summary>
    /// Serializes a <see cref="DeployKey" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="deployKey"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, DeployKey deployKey, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, deployKey, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="DeployKey" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="deployKey"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, DeployKey deployKey, JsonSerializerOptions jsonSerializerOptions)
    {
        if (deployKey.FingerprintOption.IsSet && deployKey.Fingerprint == null)
            throw new ArgumentNullException(nameof(deployKey.Fingerprint), "Property is required for class DeployKey.");

        if (deployKey.KeyOption.IsSet && deployKey.Key == null)
            throw new ArgumentNullException(nameof(deployKey.Key), "Property is required for class DeployKey.");

        if (deployKey.TitleOption.IsSet && deployKey.Title == null)
            throw new ArgumentNullException(nameof(deployKey.Title), "Property is required for class DeployKey.");

        if (deployKey.CreatedAtOption.IsSet)
            writer.WriteString("created_at", deployKey.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (deployKey.FingerprintOption.IsSet)
            writer.WriteString("fingerprint", deployKey.Fingerprint);

        if (deployKey.IdOption.IsSet)
            writer.WriteNumber("id", deployKey.IdOption.Value!.Value);

        if (deployKey.KeyOption.IsSet)
            writer.WriteString("key", deployKey.Key);

        if (deployKey.ReadOnlyOption.IsSet)
            writer.WriteBoolean("read_only", deployKey.ReadOnlyOption.Value!.Value);

        if (deployKey.TitleOption.IsSet)
            writer.WriteString("title", deployKey.Title);
    }
}
