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
/// CreateAccessTokenOption options when create access token
/// </summary>
public partial class CreateAccessTokenOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateAccessTokenOption" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="scopes">scopes</param>
    [JsonConstructor]
    public CreateAccessTokenOption(string name, Client.Option<List<string>> scopes = default)
    {
        Name = name;
        ScopesOption = scopes;
    }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get; set; }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateAccessTokenOption {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Scopes: ").Append(Scopes).Append("\n");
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
/// A Json converter for type <see cref="CreateAccessTokenOption" />
/// </summary>
public class CreateAccessTokenOptionJsonConverter : JsonConverter<CreateAccessTokenOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateAccessTokenOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateAccessTokenOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> name = default;
        Client.Option<List<string>> scopes = default;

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
                    case "scopes":
                        scopes = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (!name.IsSet)
            throw new ArgumentException("Property is required for class CreateAccessTokenOption.", nameof(name));

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class CreateAccessTokenOption.");

        if (scopes.IsSet && scopes.Value == null)
            throw new ArgumentNullException(nameof(scopes), "Property is not nullable for class CreateAccessTokenOption.");

        return new CreateAccessTokenOption(name.Value!, scopes);
    }

    /// <summary>
    /// Serializes a <see cref="CreateAccessTokenOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createAccessTokenOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateAccessTokenOption createAccessTokenOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createAccessTokenOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateAccessTokenOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createAccessTokenOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateAccessTokenOption createAccessTokenOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createAccessTokenOption.Name == null)
            throw new ArgumentNullException(nameof(createAccessTokenOption.Name), "Property is required for class CreateAccessTokenOption.");

        if (createAccessTokenOption.ScopesOption.IsSet && createAccessTokenOption.Scopes == null)
            throw new ArgumentNullException(nameof(createAccessTokenOption.Scopes), "Property is required for class CreateAccessTokenOption.");

        writer.WriteString("name", createAccessTokenOption.Name);

        if (createAccessTokenOption.ScopesOption.IsSet)
        {
            writer.WritePropertyName("scopes");
            JsonSerializer.Serialize(writer, createAccessTokenOption.Scopes, jsonSerializerOptions);
        }
    }
}
