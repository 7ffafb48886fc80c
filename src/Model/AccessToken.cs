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
/// AccessToken represents an API access token
/// </summary>
public partial class AccessToken : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AccessToken" /> class.
    /// </summary>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="scopes">scopes</param>
    /// <param name="token">token</param>
    [JsonConstructor]
    public AccessToken(Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<List<string>> scopes = default, Client.Option<string> token = default)
    {
        IdOption = id;
        NameOption = name;
        ScopesOption = scopes;
        TokenOption = token;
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
    /// Used to track the state of Scopes
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> ScopesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Scopes
    /// </summary>
    [JsonPropertyName("scopes")]
    public List<string> Scopes { get { return this.ScopesOption; } set { this.ScopesOption = new(value); } }

    /// <summary>
    /// Used to track the state of Token
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TokenOption { get; private set; }

    /// <summary>
    /// Gets or Sets Token
    /// </summary>
    [JsonPropertyName("token")]
    public string Token { get { return this.TokenOption; } set { this.TokenOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class AccessToken {\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Scopes: ").Append(Scopes).Append("\n");
        sb.Append("  Token: ").Append(Token).Append("\n");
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
/// A Json converter for type <see cref="AccessToken" />
/// </summary>
public class AccessTokenJsonConverter : JsonConverter<AccessToken>
{
    /// <summary>
    /// Deserializes json to <see cref="AccessToken" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override AccessToken Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> id = default;
        Client.Option<string> name = default;
        Client.Option<List<string>> scopes = default;
        Client.Option<string> token = default;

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
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "scopes":
                        scopes = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "token":
                        token = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class AccessToken.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class AccessToken.");

        if (scopes.IsSet && scopes.Value == null)
            throw new ArgumentNullException(nameof(scopes), "Property is not nullable for class AccessToken.");

        if (token.IsSet && token.Value == null)
            throw new ArgumentNullException(nameof(token), "Property is not nullable for class AccessToken.");

        return new AccessToken(id, name, scopes, token);
    }

    /// <summary>
    /// Serializes a <see cref="AccessToken" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="accessToken"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, AccessToken accessToken, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, accessToken, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="AccessToken" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="accessToken"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, AccessToken accessToken, JsonSerializerOptions jsonSerializerOptions)
    {
        if (accessToken.NameOption.IsSet && accessToken.Name == null)
            throw new ArgumentNullException(nameof(accessToken.Name), "Property is required for class AccessToken.");

        if (accessToken.ScopesOption.IsSet && accessToken.Scopes == null)
            throw new ArgumentNullException(nameof(accessToken.Scopes), "Property is required for class AccessToken.");

        if (accessToken.TokenOption.IsSet && accessToken.Token == null)
            throw new ArgumentNullException(nameof(accessToken.Token), "Property is required for class AccessToken.");

        if (accessToken.IdOption.IsSet)
            writer.WriteNumber("id", accessToken.IdOption.Value!.Value);

        if (accessToken.NameOption.IsSet)
            writer.WriteString("name", accessToken.Name);

        if (accessToken.ScopesOption.IsSet)
        {
            writer.WritePropertyName("scopes");
            JsonSerializer.Serialize(writer, accessToken.Scopes, jsonSerializerOptions);
        }

        if (accessToken.TokenOption.IsSet)
            writer.WriteString("token", accessToken.Token);
    }
}
