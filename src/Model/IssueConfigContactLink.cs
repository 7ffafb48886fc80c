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
/// IssueConfigContactLink a contact link of an issue config
/// </summary>
public partial class IssueConfigContactLink : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IssueConfigContactLink" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public IssueConfigContactLink(Client.Option<string> name = default, Client.Option<string> url = default)
    {
        NameOption = name;
        UrlOption = url;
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
    /// Used to track the state of Url
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets Url
    /// </summary>
    [JsonPropertyName("url")]
    public string Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class IssueConfigContactLink {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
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
/// A Json converter for type <see cref="IssueConfigContactLink" />
/// </summary>
public class IssueConfigContactLinkJsonConverter : JsonConverter<IssueConfigContactLink>
{
    /// <summary>
    /// Deserializes json to <see cref="IssueConfigContactLink" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override IssueConfigContactLink Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> name = default;
        Client.Option<string> url = default;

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
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class IssueConfigContactLink.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class IssueConfigContactLink.");

        return new IssueConfigContactLink(name, url);
    }

    /// <summary>
    /// Serializes a <see cref="IssueConfigContactLink" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueConfigContactLink"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, IssueConfigContactLink issueConfigContactLink, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, issueConfigContactLink, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="IssueConfigContactLink" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="issueConfigContactLink"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, IssueConfigContactLink issueConfigContactLink, JsonSerializerOptions jsonSerializerOptions)
    {
        if (issueConfigContactLink.NameOption.IsSet && issueConfigContactLink.Name == null)
            throw new ArgumentNullException(nameof(issueConfigContactLink.Name), "Property is required for class IssueConfigContactLink.");

        if (issueConfigContactLink.UrlOption.IsSet && issueConfigContactLink.Url == null)
            throw new ArgumentNullException(nameof(issueConfigContactLink.Url), "Property is required for class IssueConfigContactLink.");

        if (issueConfigContactLink.NameOption.IsSet)
            writer.WriteString("name", issueConfigContactLink.Name);

        if (issueConfigContactLink.UrlOption.IsSet)
            writer.WriteString("url", issueConfigContactLink.Url);
    }
}
