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
/// Email an email address belonging to a user
/// </summary>
public partial class Email : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Email" /> class.
    /// </summary>
    /// <param name="varEmail">varEmail</param>
    /// <param name="primary">primary</param>
    /// <param name="userId">userId</param>
    /// <param name="username">username</param>
    /// <param name="verified">verified</param>
    [JsonConstructor]
    public Email(Client.Option<string> varEmail = default, Client.Option<bool?> primary = default, Client.Option<long?> userId = default, Client.Option<string> username = default, Client.Option<bool?> verified = default)
    {
        VarEmailOption = varEmail;
        PrimaryOption = primary;
        UserIdOption = userId;
        UsernameOption = username;
        VerifiedOption = verified;
    }

    /// <summary>
    /// Used to track the state of VarEmail
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> VarEmailOption { get; private set; }

    /// <summary>
    /// Gets or Sets VarEmail
    /// </summary>
    [JsonPropertyName("email")]
    public string VarEmail { get { return this.VarEmailOption; } set { this.VarEmailOption = new(value); } }

    /// <summary>
    /// Used to track the state of Primary
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> PrimaryOption { get; private set; }

    /// <summary>
    /// Gets or Sets Primary
    /// </summary>
    [JsonPropertyName("primary")]
    public bool? Primary { get { return this.PrimaryOption; } set { this.PrimaryOption = new(value); } }

    /// <summary>
    /// Used to track the state of UserId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> UserIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets UserId
    /// </summary>
    [JsonPropertyName("user_id")]
    public long? UserId { get { return this.UserIdOption; } set { this.UserIdOption = new(value); } }

    /// <summary>
    /// Used to track the state of Username
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UsernameOption { get; private set; }

    /// <summary>
    /// Gets or Sets Username
    /// </summary>
    [JsonPropertyName("username")]
    public string Username { get { return this.UsernameOption; } set { this.UsernameOption = new(value); } }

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
        sb.Append("class Email {\n");
        sb.Append("  VarEmail: ").Append(VarEmail).Append("\n");
        sb.Append("  Primary: ").Append(Primary).Append("\n");
        sb.Append("  UserId: ").Append(UserId).Append("\n");
        sb.Append("  Username: ").Append(Username).Append("\n");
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
/// A Json converter for type <see cref="Email" />
/// </summary>
public class EmailJsonConverter : JsonConverter<Email>
{
    /// <summary>
    /// Deserializes json to <see cref="Email" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Email Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> varEmail = default;
        Client.Option<bool?> primary = default;
        Client.Option<long?> userId = default;
        Client.Option<string> username = default;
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
                        varEmail = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "primary":
                        primary = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "user_id":
                        userId = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "username":
                        username = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "verified":
                        verified = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        if (varEmail.IsSet && varEmail.Value == null)
            throw new ArgumentNullException(nameof(varEmail), "Property is not nullable for class Email.");

        if (primary.IsSet && primary.Value == null)
            throw new ArgumentNullException(nameof(primary), "Property is not nullable for class Email.");

        if (userId.IsSet && userId.Value == null)
            throw new ArgumentNullException(nameof(userId), "Property is not nullable for class Email.");

        if (username.IsSet && username.Value == null)
            throw new ArgumentNullException(nameof(username), "Property is not nullable for class Email.");

        if (verified.IsSet && verified.Value == null)
            throw new ArgumentNullException(nameof(verified), "Property is not nullable for class Email.");

        return new Email(varEmail, primary, userId, username, verified);
    }

    /// <summary>
    /// Serializes a <see cref="Email" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="email"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Email email, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, email, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Email" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="email"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Email email, JsonSerializerOptions jsonSerializerOptions)
    {
        if (email.VarEmailOption.IsSet && email.VarEmail == null)
            throw new ArgumentNullException(nameof(email.VarEmail), "Property is required for class Email.");

        if (email.UsernameOption.IsSet && email.Username == null)
            throw new ArgumentNullException(nameof(email.Username), "Property is required for class Email.");

        if (email.VarEmailOption.IsSet)
            writer.WriteString("email", email.VarEmail);

        if (email.PrimaryOption.IsSet)
            writer.WriteBoolean("primary", email.PrimaryOption.Value!.Value);

        if (email.UserIdOption.IsSet)
            writer.WriteNumber("user_id", email.UserIdOption.Value!.Value);

        if (email.UsernameOption.IsSet)
            writer.WriteString("username", email.Username);

        if (email.VerifiedOption.IsSet)
            writer.WriteBoolean("verified", email.VerifiedOption.Value!.Value);
    }
}
