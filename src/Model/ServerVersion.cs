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
/// ServerVersion wraps the version of the server
/// </summary>
public partial class ServerVersion : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ServerVersion" /> class.
    /// </summary>
    /// <param name="version">version</param>
    [JsonConstructor]
    public ServerVersion(Client.Option<string> version = default)
    {
        VersionOption = version;
    }

    /// <summary>
    /// Used to track the state of Version
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> VersionOption { get; private set; }

    /// <summary>
    /// Gets or Sets Version
    /// </summary>
    [JsonPropertyName("version")]
    public string Version { get { return this.VersionOption; } set { this.VersionOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class ServerVersion {\n");
        sb.Append("  Version: ").Append(Version).Append("\n");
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
/// A Json converter for type <see cref="ServerVersion" />
/// </summary>
public class ServerVersionJsonConverter : JsonConverter<ServerVersion>
{
    /// <summary>
    /// Deserializes json to <see cref="ServerVersion" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ServerVersion Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> version = default;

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
                    case "version":
                        version = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (version.IsSet && version.Value == null)
            throw new ArgumentNullException(nameof(version), "Property is not nullable for class ServerVersion.");

        return new ServerVersion(version);
    }

    /// <summary>
    /// Serializes a <see cref="ServerVersion" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="serverVersion"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ServerVersion serverVersion, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, serverVersion, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ServerVersion" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="serverVersion"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ServerVersion serverVersion, JsonSerializerOptions jsonSerializerOptions)
    {
        if (serverVersion.VersionOption.IsSet && serverVersion.Version == null)
            throw new ArgumentNullException(nameof(serverVersion.Version), "Property is required for class ServerVersion.");

        if (serverVersion.VersionOption.IsSet)
            writer.WriteString("version", serverVersion.Version);
    }
}
