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
/// ExternalWiki represents setting for external wiki
/// </summary>
public partial class ExternalWiki : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ExternalWiki" /> class.
    /// </summary>
    /// <param name="externalWikiUrl">externalWikiUrl</param>
    [JsonConstructor]
    public ExternalWiki(Client.Option<string> externalWikiUrl = default)
    {
        ExternalWikiUrlOption = externalWikiUrl;
    }

    /// <summary>
    /// Used to track the state of ExternalWikiUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ExternalWikiUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets ExternalWikiUrl
    /// </summary>
    [JsonPropertyName("external_wiki_url")]
    public string ExternalWikiUrl { get { return this.ExternalWikiUrlOption; } set { this.ExternalWikiUrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class ExternalWiki {\n");
        sb.Append("  ExternalWikiUrl: ").Append(ExternalWikiUrl).Append("\n");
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
/// A Json converter for type <see cref="ExternalWiki" />
/// </summary>
public class ExternalWikiJsonConverter : JsonConverter<ExternalWiki>
{
    /// <summary>
    /// Deserializes json to <see cref="ExternalWiki" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ExternalWiki Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> externalWikiUrl = default;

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
                    case "external_wiki_url":
                        externalWikiUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (externalWikiUrl.IsSet && externalWikiUrl.Value == null)
            throw new ArgumentNullException(nameof(externalWikiUrl), "Property is not nullable for class ExternalWiki.");

        return new ExternalWiki(externalWikiUrl);
    }

    /// <summary>
    /// Serializes a <see cref="ExternalWiki" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="externalWiki"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ExternalWiki externalWiki, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, externalWiki, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ExternalWiki" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="externalWiki"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ExternalWiki externalWiki, JsonSerializerOptions jsonSerializerOptions)
    {
        if (externalWiki.ExternalWikiUrlOption.IsSet && externalWiki.ExternalWikiUrl == null)
            throw new ArgumentNullException(nameof(externalWiki.ExternalWikiUrl), "Property is required for class ExternalWiki.");

        if (externalWiki.ExternalWikiUrlOption.IsSet)
            writer.WriteString("external_wiki_url", externalWiki.ExternalWikiUrl);
    }
}
