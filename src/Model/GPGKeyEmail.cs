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
/// GPGKeyEmail an email attached to a GPGKey
/// </summary>
public partial class GPGKeyEmail : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GPGKeyEmail" /> class.
    /// </summary>
    /// <param name="email">email</param>
    /// <param name="verified">verified</param>
    [JsonConstructor]
    public GPGKeyEmail(Client.Option<string> email = default, Client.Option<bool?> verified = default)
    {
        EmailOption = email;
        VerifiedOption = verified;
    }

    /// <summary>
    /// Used to track the state of Email
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> EmailOption { get; private set; }

    /// <summary>
    /// Gets or Sets Email
    /// </summary>
    [JsonPropertyName("email")]
    public string Email { get { return this.EmailOption; } set { this.EmailOption = new(value); } }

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
        sb.Append("class GPGKeyEmail {\n");
        sb.Append("  Email: ").Append(Email).Append("\n");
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
/// A Json converter for type <see cref="GPGKeyEmail" />
/// </summary>
public class GPGKeyEmailJsonConverter : JsonConverter<GPGKeyEmail>
{
    /// <summary>
    /// Deserializes json to <see cref="GPGKeyEmail" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GPGKeyEmail Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> email = default;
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
                    case "email":
                        email = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "verified":
                        verified = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        if (email.IsSet && email.Value == null)
            throw new ArgumentNullException(nameof(email), "Property is not nullable for class GPGKeyEmail.");

        if (verified.IsSet && verified.Value == null)
            throw new ArgumentNullException(nameof(verified), "Property is not nullable for class GPGKeyEmail.");

        return new GPGKeyEmail(email, verified);
    }

    /// <summary>
    /// Serializes a <see cref="GPGKeyEmail" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gPGKeyEmail"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GPGKeyEmail gPGKeyEmail, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, gPGKeyEmail, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GPGKeyEmail" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="gPGKeyEmail"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GPGKeyEmail gPGKeyEmail, JsonSerializerOptions jsonSerializerOptions)
    {
        if (gPGKeyEmail.EmailOption.IsSet && gPGKeyEmail.Email == null)
            throw new ArgumentNullException(nameof(gPGKeyEmail.Email), "Property is required for class GPGKeyEmail.");

        if (gPGKeyEmail.EmailOption.IsSet)
            writer.WriteString("email", gPGKeyEmail.Email);

        if (gPGKeyEmail.VerifiedOption.IsSet)
            writer.WriteBoolean("verified", gPGKeyEmail.VerifiedOption.Value!.Value);
    }
}
