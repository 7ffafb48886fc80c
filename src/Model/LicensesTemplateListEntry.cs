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
/// LicensesTemplateListEntry an entry of the license template list
/// </summary>
public partial class LicensesTemplateListEntry : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LicensesTemplateListEntry" /> class.
    /// </summary>
    /// <param name="key">key</param>
    /// <param name="name">name</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public LicensesTemplateListEntry(Client.Option<string> key = default, Client.Option<string> name = default, Client.Option<string> url = default)
    {
        KeyOption = key;
        NameOption = name;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of Key
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> KeyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Key
    /// </summary>
    [JsonPropertyName("key")]
    public string Key { get { return this.KeyOption; } set { this.KeyOption = new(value); } }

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
        sb.Append("class LicensesTemplateListEntry {\n");
        sb.Append("  Key: ").Append(Key).Append("\n");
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
/// A Json converter for type <see cref="LicensesTemplateListEntry" />
/// </summary>
public class LicensesTemplateListEntryJsonConverter : JsonConverter<LicensesTemplateListEntry>
{
    /// <summary>
    /// Deserializes json to <see cref="LicensesTemplateListEntry" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override LicensesTemplateListEntry Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> key = default;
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
                    case "key":
                        key = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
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

        if (key.IsSet && key.Value == null)
            throw new ArgumentNullException(nameof(key), "Property is not nullable for class LicensesTemplateListEntry.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class LicensesTemplateListEntry.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class LicensesTemplateListEntry.");

        return new LicensesTemplateListEntry(key, name, url);
    }

    /// <summary>
    /// Serializes a <see cref="LicensesTemplateListEntry" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="licensesTemplateListEntry"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, LicensesTemplateListEntry licensesTemplateListEntry, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, licensesTemplateListEntry, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="LicensesTemplateListEntry" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="licensesTemplateListEntry"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, LicensesTemplateListEntry licensesTemplateListEntry, JsonSerializerOptions jsonSerializerOptions)
    {
        if (licensesTemplateListEntry.KeyOption.IsSet && licensesTemplateListEntry.Key == null)
            throw new ArgumentNullException(nameof(licensesTemplateListEntry.Key), "Property is required for class LicensesTemplateListEntry.");

        if (licensesTemplateListEntry.NameOption.IsSet && licensesTemplateListEntry.Name == null)
            throw new ArgumentNullException(nameof(licensesTemplateListEntry.Name), "Property is required for class LicensesTemplateListEntry.");

        if (licensesTemplateListEntry.UrlOption.IsSet && licensesTemplateListEntry.Url == null)
            throw new ArgumentNullException(nameof(licensesTemplateListEntry.Url), "Property is required for class LicensesTemplateListEntry.");

        if (licensesTemplateListEntry.KeyOption.IsSet)
            writer.WriteString("key", licensesTemplateListEntry.Key);

        if (licensesTemplateListEntry.NameOption.IsSet)
            writer.WriteString("name", licensesTemplateListEntry.Name);

        if (licensesTemplateListEntry.UrlOption.IsSet)
            writer.WriteString("url", licensesTemplateListEntry.Url);
    }
}
