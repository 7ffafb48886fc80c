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
/// GPGKey a user GPG key to sign commit and tag in repository
/// </summary>
public partial class GPGKey : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GPGKey" /> class.
    /// </summary>
    /// <param name="armoredPublicKey">armoredPublicKey</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="emails">emails</param>
    /// <param name="expiresAt">expiresAt</param>
    /// <param name="id">id</param>
    /// <param name="keyId">keyId</param>
    /// <param name="verified">verified</param>
    [JsonConstructor]
    public GPGKey(Client.Option<string> armoredPublicKey = default, Client.Option<DateTime?> createdAt = default, Client.Option<List<GPGKeyEmail>> emails = default, Client.Option<DateTime?> expiresAt = default, Client.Option<long?> id = default, Client.Option<string> keyId = default, Client.Option<bool?> verified = default)
    {
        ArmoredPublicKeyOption = armoredPublicKey;
        CreatedAtOption = createdAt;
        EmailsOption = emails;
        ExpiresAtOption = expiresAt;
        IdOption = id;
        KeyIdOption = keyId;
        VerifiedOption = verified;
    }

    /// <summary>
    /// Used to track the state of ArmoredPublicKey
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ArmoredPublicKeyOption { get; private set; }

    /// <summary>
    /// Gets or Sets ArmoredPublicKey
    /// </summary>
    [JsonPropertyName("armored_public_key")]
    public string ArmoredPublicKey { get { return this.ArmoredPublicKeyOption; } set { this.ArmoredPublicKeyOption = new(value); } }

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
    /// Used to track the state of Emails
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<GPGKeyEmail>> EmailsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Emails
    /// </summary>
    [JsonPropertyName("emails")]
    public List<GPGKeyEmail> Emails { get { return this.EmailsOption; } set { this.EmailsOption = new(value); } }

    /// <summary>
    /// Used to track the state of ExpiresAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> ExpiresAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets ExpiresAt
    /// </summary>
    [JsonPropertyName("expires_at")]
    public DateTime? ExpiresAt { get { return this.ExpiresAtOption; } set { this.ExpiresAtOption = new(value); } }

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
    /// Used to track the state of KeyId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> KeyIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets KeyId
    /// </summary>
    [JsonPropertyName("key_id")]
    public string KeyId { get { return this.KeyIdOption; } set { this.KeyIdOption = new(value); } }

    /// <summary>
    /// Used to track the state of Verified
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> VerifiedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Verified
    /// </summary>
    [JsonPropertyName("verified")]
    public bool? Verified { get { return this.VerifiedOption; } set { this.VerifiedOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class GPGKey {\n");
        sb.Append("  ArmoredPublicKey: ").Append(ArmoredPublicKey).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  Emails: ").Append(Emails).Append("\n");
        sb.Append("  ExpiresAt: ").Append(ExpiresAt).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  KeyId: ").Append(KeyId).Append("\n");
        sb.Append("  Verified: ").Append(Verified).Append("\n");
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
/// A Json converter for type <see cref="GPGKey" />
/// </summary>
public class GPGKeyJsonConverter : JsonConverter<GPGKey>
{
    /// <summary>
    /// The format to use to serialize CreatedAt
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// The format to use to serialize ExpiresAt
    /// </summary>
    public static string ExpiresAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="GPGKey" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GPGKey Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> armoredPublicKey = default;
        Client.Option<DateTime?> createdAt = default;
        Client.Option<List<GPGKeyEmail>> emails = default;
        Client.Option<DateTime?> expiresAt = default;
        Client.Option<long?> id = default;
        Client.Option<string> keyId = default;
        Client.Option<bool?> verified = default;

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
                    case "armored_public_key":
                        armoredPublicKey = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "created_at":
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "emails":
                        emails = new Client.Option<List<GPGKeyEmail>>(JsonSerializer.Deserialize<List<GPGKeyEmail>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "expires_at":
                        expiresAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "id":
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "key_id":
                        keyId = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "verified":
                        verified = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        if (armoredPublicKey.IsSet && armoredPublicKey.Value == null)
            throw new ArgumentNullException(nameof(armoredPublicKey), "Property is not nullable for class GPGKey.");

        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class GPGKey.");

        if (emails.IsSet && emails.Value == null)
            throw new ArgumentNullException(nameof(emails), "Property is not nullable for class GPGKey.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class GPGKey.");

        if (keyId.IsSet && keyId.Value == null)
            throw new ArgumentNullException(nameof(keyId), "Property is not nullable for class GPGKey.");

        if (verified.IsSet && verified.Value == null)
            throw new ArgumentNullException(nameof(verified), "Property is not nullable for class GPGKey.");

        return new GPGKey(armoredPublicKey, createdAt, emails, expiresAt, id, keyId, verified);
    }

    /// <summary>
    /// Serializes a <see cref="GPGKey" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gPGKey"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GPGKey gPGKey, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, gPGKey, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GPGKey" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gPGKey"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GPGKey gPGKey, JsonSerializerOptions jsonSerializerOptions)
    {
        if (gPGKey.ArmoredPublicKeyOption.IsSet && gPGKey.ArmoredPublicKey == null)
            throw new ArgumentNullException(nameof(gPGKey.ArmoredPublicKey), "Property is required for class GPGKey.");

        if (gPGKey.EmailsOption.IsSet && gPGKey.Emails == null)
            throw new ArgumentNullException(nameof(gPGKey.Emails), "Property is required for class GPGKey.");

        if (gPGKey.KeyIdOption.IsSet && gPGKey.KeyId == null)
            throw new ArgumentNullException(nameof(gPGKey.KeyId), "Property is required for class GPGKey.");

        if (gPGKey.ArmoredPublicKeyOption.IsSet)
            writer.WriteString("armored_public_key", gPGKey.ArmoredPublicKey);

        if (gPGKey.CreatedAtOption.IsSet)
            writer.WriteString("created_at", gPGKey.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (gPGKey.EmailsOption.IsSet)
        {
            writer.WritePropertyName("emails");
            JsonSerializer.Serialize(writer, gPGKey.Emails, jsonSerializerOptions);
        }

        if (gPGKey.ExpiresAtOption.IsSet)
            if (gPGKey.ExpiresAtOption.Value != null)
                writer.WriteString("expires_at", gPGKey.ExpiresAtOption.Value!.Value.ToString(ExpiresAtFormat, System.Globalization.CultureInfo.InvariantCulture));
            else
                writer.WriteNull("expires_at");

        if (gPGKey.IdOption.IsSet)
            writer.WriteNumber("id", gPGKey.IdOption.Value!.Value);

        if (gPGKey.KeyIdOption.IsSet)
            writer.WriteString("key_id", gPGKey.KeyId);

        if (gPGKey.VerifiedOption.IsSet)
            writer.WriteBoolean("verified", gPGKey.VerifiedOption.Value!.Value);
    }
}
