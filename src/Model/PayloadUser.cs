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
/// PayloadUser represents the author or committer of a commit
/// </summary>
public partial class PayloadUser : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PayloadUser" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="email">email</param>
    /// <param name="username">username</param>
    [JsonConstructor]
    public PayloadUser(Client.Option<string> name = default, Client.Option<string> email = default, Client.Option<string> username = default)
    {
        NameOption = name;
        EmailOption = email;
        UsernameOption = username;
    }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class PayloadUser {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Email: ").Append(Email).Append("\n");
        sb.Append("  Username: ").Append(Username).Append("\n");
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
/// A Json converter for type <see cref="PayloadUser" />
/// </summary>
public class PayloadUserJsonConverter : JsonConverter<PayloadUser>
{
    /// <summary>
    /// Deserializes json to <see cref="PayloadUser" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override PayloadUser Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> name = default;
        Client.Option<string> email = default;
        Client.Option<string> username = default;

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
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "email":
                        email = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "username":
                        username = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class PayloadUser.");

        if (email.IsSet && email.Value == null)
            throw new ArgumentNullException(nameof(email), "Property is not nullable for class PayloadUser.");

        if (username.IsSet && username.Value == null)
            throw new ArgumentNullException(nameof(username), "Property is not nullable for class PayloadUser.");

        return new PayloadUser(name, email, username);
    }

    /// <summary>
    /// Serializes a <see cref="PayloadUser" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="payloadUser"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, PayloadUser payloadUser, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, payloadUser, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="PayloadUser" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="payloadUser"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, PayloadUser payloadUser, JsonSerializerOptions jsonSerializerOptions)
    {
        if (payloadUser.NameOption.IsSet && payloadUser.Name == null)
            throw new ArgumentNullException(nameof(payloadUser.Name), "Property is required for class PayloadUser.");

        if (payloadUser.EmailOption.IsSet && payloadUser.Email == null)
            throw new ArgumentNullException(nameof(payloadUser.Email), "Property is required for class PayloadUser.");

        if (payloadUser.UsernameOption.IsSet && payloadUser.Username == null)
            throw new ArgumentNullException(nameof(payloadUser.Username), "Property is required for class PayloadUser.");

        if (payloadUser.NameOption.IsSet)
            writer.WriteString("name", payloadUser.Name);

        if (payloadUser.EmailOption.IsSet)
            writer.WriteString("email", payloadUser.Email);

        if (payloadUser.UsernameOption.IsSet)
            writer.WriteString("username", payloadUser.Username);
    }
}
