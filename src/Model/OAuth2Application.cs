/*
 * Holds an application record of client id, secret, confidentiality flag, creation time, id, name
 * and redirect URIs, and converts it to and from JSON. Every property is wrapped in a
 * Client.Option that remembers whether a value was supplied. On reading, the converter collects
 * the known keys of one JSON object into local Options and throws if any key arrived as JSON null.
 * It then passes the Options to the constructor. On writing, it first rejects reference-typed
 * values that are set but null, then emits each key whose Option is set.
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
/// OAuth2Application represents an OAuth2 application
/// </summary>
public partial class OAuth2Application : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="OAuth2Application" /> class.
    /// </summary>
    /// <param name="clientId">clientId</param>
    /// <param name="clientSecret">clientSecret</param>
    /// <param name="confidentialClient">confidentialClient</param>
    /// <param name="created">created</param>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="redirectUris">redirectUris</param>
    [JsonConstructor]
    public OAuth2Application(Client.Option<string> clientId = default, Client.Option<string> clientSecret = default, Client.Option<bool?> confidentialClient = default, Client.Option<DateTime?> created = default, Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<List<string>> redirectUris = default)
    {
        // Each Option is kept as given, so an argument the caller leaves out stays at its default.
        // This is how Read passes along which keys were absent from the JSON. Assigning a plain
        // property later replaces its Option with a new one holding the value.
        ClientIdOption = clientId;
        ClientSecretOption = clientSecret;
        ConfidentialClientOption = confidentialClient;
        CreatedOption = created;
        IdOption = id;
        NameOption = name;
        RedirectUrisOption = redirectUris;
    }

    /// <summary>
    /// Used to track the state of ClientId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ClientIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets ClientId
    /// </summary>
    [JsonPropertyName("client_id")]
    public string ClientId { get { return this.ClientIdOption; } set { this.ClientIdOption = new(value); } }

    /// <summary>
    /// Used to track the state of ClientSecret
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ClientSecretOption { get; private set; }

    /// <summary>
    /// Gets or Sets ClientSecret
    /// </summary>
    [JsonPropertyName("client_secret")]
    public string ClientSecret { get { return this.ClientSecretOption; } set { this.ClientSecretOption = new(value); } }

    /// <summary>
    /// Used to track the state of ConfidentialClient
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ConfidentialClientOption { get; private set; }

    /// <summary>
    /// Gets or Sets ConfidentialClient
    /// </summary>
    [JsonPropertyName("confidential_client")]
    public bool? ConfidentialClient { get { return this.ConfidentialClientOption; } set { this.ConfidentialClientOption = new(value); } }

    /// <summary>
    /// Used to track the state of Created
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Created
    /// </summary>
    [JsonPropertyName("created")]
    public DateTime? Created { get { return this.CreatedOption; } set { this.CreatedOption = new(value); } }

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
    /// Used to track the state of RedirectUris
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> RedirectUrisOption { get; private set; }

    /// <summary>
    /// Gets or Sets RedirectUris
    /// </summary>
    [JsonPropertyName("redirect_uris")]
    public List<string> RedirectUris { get { return this.RedirectUrisOption; } set { this.RedirectUrisOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // RedirectUris is appended through List's own ToString, which prints the list's type name
        // rather than its items. A null value prints nothing after its label.
        StringBuilder sb = new StringBuilder();
        sb.Append("class OAuth2Application {\n");
        sb.Append("  ClientId: ").Append(ClientId).Append("\n");
        sb.Append("  ClientSecret: ").Append(ClientSecret).Append("\n");
        sb.Append("  ConfidentialClient: ").Append(ConfidentialClient).Append("\n");
        sb.Append("  Created: ").Append(Created).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  RedirectUris: ").Append(RedirectUris).Append("\n");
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
        // No rule is checked; the method returns an empty sequence, so every instance passes
        // validation.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="OAuth2Application" />
/// </summary>
public class OAuth2ApplicationJsonConverter : JsonConverter<OAuth2Application>
{
    /// <summary>
    /// The format to use to serialize Created
    /// </summary>
    public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="OAuth2Application" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override OAuth2Application Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth lets the loop separate this object's keys and closing token from
        // those of nested values, whatever depth the object itself sits at.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only an opening brace or bracket is accepted as the current token; anything else throws
        // JsonException before any key is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Locals stay at their default Option until their key is seen, so a missing key reaches
        // the constructor as a default Option.
        Client.Option<string> clientId = default;
        Client.Option<string> clientSecret = default;
        Client.Option<bool?> confidentialClient = default;
        Client.Option<DateTime?> created = default;
        Client.Option<long?> id = default;
        Client.Option<string> name = default;
        Client.Option<List<string>> redirectUris = default;

        // Tokens are read one at a time until the matching closing token is found or Read returns
        // false.
        while (utf8JsonReader.Read())
        {
            // A closing brace ends the object only at the starting depth; nested objects close
            // deeper and are passed over.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // An array start is consumed up to its own EndArray at the same depth.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only keys one level below the opening token are taken. If the object starts at depth
            // 2 as a nested value, its keys are at depth 3, and a key at depth 4 belongs to a
            // nested object and is skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Steps from the key onto its value, which each case below then reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "client_id":
                        // GetString returns null for a JSON null, which the check after the loop
                        // rejects. It throws InvalidOperationException if the value is a number or
                        // boolean rather than a string.
                        clientId = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "client_secret":
                        clientSecret = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "confidential_client":
                        confidentialClient = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "created":
                        // A non-null value is parsed by the serializer with the given options;
                        // CreatedFormat is used only when writing.
                        created = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "id":
                        // A JSON null is kept as an Option holding null so it can be rejected
                        // after the loop. GetInt64 throws FormatException if the number has a
                        // fraction or does not fit in a long.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "redirect_uris":
                        // The serializer consumes the whole array and leaves the reader on its
                        // closing bracket. A JSON null gives a null list, which is rejected below,
                        // while an empty array gives an empty list that passes.
                        redirectUris = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unknown keys are ignored; their value tokens are stepped over by the loop's
                    // depth checks.
                    default:
                        break;
                }
            }
        }

        // The exception is named after the local variable, for example "clientId" rather than the
        // JSON key "client_id".
        if (clientId.IsSet && clientId.Value == null)
            throw new ArgumentNullException(nameof(clientId), "Property is not nullable for class OAuth2Application.");

        if (clientSecret.IsSet && clientSecret.Value == null)
            throw new ArgumentNullException(nameof(clientSecret), "Property is not nullable for class OAuth2Application.");

        if (confidentialClient.IsSet && confidentialClient.Value == null)
            throw new ArgumentNullException(nameof(confidentialClient), "Property is not nullable for class OAuth2Application.");

        if (created.IsSet && created.Value == null)
            throw new ArgumentNullException(nameof(created), "Property is not nullable for class OAuth2Application.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class OAuth2Application.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class OAuth2Application.");

        if (redirectUris.IsSet && redirectUris.Value == null)
            throw new ArgumentNullException(nameof(redirectUris), "Property is not nullable for class OAuth2Application.");

        // The Options pass through unchanged, so only keys that were present end up set on the new
        // object.
        return new OAuth2Application(clientId, clientSecret, confidentialClient, created, id, name, redirectUris);
    }

    /// <summary>
    /// Serializes a <see cref="OAuth2Application" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="oAuth2Application"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, OAuth2Application oAuth2Application, JsonSerializerOptions jsonSerializerOptions)
    {
        // The braces are written here, while WriteProperties writes only the keys and values
        // inside them.
        writer.WriteStartObject();

        WriteProperties(writer, oAuth2Application, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="OAuth2Application" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="oAuth2Application"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, OAuth2Application oAuth2Application, JsonSerializerOptions jsonSerializerOptions)
    {
        // The four reference-typed properties are checked first. If one is set but null,
        // ArgumentNullException is thrown before any key of this object is written.
        if (oAuth2Application.ClientIdOption.IsSet && oAuth2Application.ClientId == null)
            throw new ArgumentNullException(nameof(oAuth2Application.ClientId), "Property is required for class OAuth2Application.");

        if (oAuth2Application.ClientSecretOption.IsSet && oAuth2Application.ClientSecret == null)
            throw new ArgumentNullException(nameof(oAuth2Application.ClientSecret), "Property is required for class OAuth2Application.");

        if (oAuth2Application.NameOption.IsSet && oAuth2Application.Name == null)
            throw new ArgumentNullException(nameof(oAuth2Application.Name), "Property is required for class OAuth2Application.");

        if (oAuth2Application.RedirectUrisOption.IsSet && oAuth2Application.RedirectUris == null)
            throw new ArgumentNullException(nameof(oAuth2Application.RedirectUris), "Property is required for class OAuth2Application.");

        // Each key is emitted only when its Option is set, in this fixed order regardless of the
        // order it was read in.
        if (oAuth2Application.ClientIdOption.IsSet)
            writer.WriteString("client_id", oAuth2Application.ClientId);

        if (oAuth2Application.ClientSecretOption.IsSet)
            writer.WriteString("client_secret", oAuth2Application.ClientSecret);

        // The nullable boolean is unwrapped with .Value to get the plain bool that WriteBoolean
        // takes.
        if (oAuth2Application.ConfidentialClientOption.IsSet)
            writer.WriteBoolean("confidential_client", oAuth2Application.ConfidentialClientOption.Value!.Value);

        // Uses the static CreatedFormat, which every converter instance shares, with the invariant
        // culture. The output has seven fraction digits, followed by "Z" for a UTC value, an
        // offset such as "-05:00" for a local value, or nothing for an unspecified kind.
        if (oAuth2Application.CreatedOption.IsSet)
            writer.WriteString("created", oAuth2Application.CreatedOption.Value!.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (oAuth2Application.IdOption.IsSet)
            writer.WriteNumber("id", oAuth2Application.IdOption.Value!.Value);

        if (oAuth2Application.NameOption.IsSet)
            writer.WriteString("name", oAuth2Application.Name);

        if (oAuth2Application.RedirectUrisOption.IsSet)
        {
            writer.WritePropertyName("redirect_uris");
            // The list is written as a JSON array through the serializer with the same options, so
            // an empty list writes [].
            JsonSerializer.Serialize(writer, oAuth2Application.RedirectUris, jsonSerializerOptions);
        }
    }
}
