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
/// CreateKeyOption options when creating a key
/// </summary>
public partial class CreateKeyOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateKeyOption" /> class.
    /// </summary>
    /// <param name="key">key</param>
    /// <param name="title">title</param>
    /// <param name="readOnly">readOnly</param>
    [JsonConstructor]
    public CreateKeyOption(string key, string title, Client.Option<bool?> readOnly = default)
    {
        Key = key;
        Title = title;
        ReadOnlyOption = readOnly;
    }

    /// <summary>
    /// Gets or Sets Key
    /// </summary>
    [JsonPropertyName("key")]
    public string Key { get; set; }

    /// <summary>
    /// Gets or Sets Title
    /// </summary>
    [JsonPropertyName("title")]
    public string Title { get; set; }

    /// <summary>
    /// Used to track the state of ReadOnly
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ReadOnlyOption { get; private set; }

    /// <summary>
    /// Gets or Sets ReadOnly
    /// </summary>
    [JsonPropertyName("read_only")]
    public bool? ReadOnly { get { return this.ReadOnlyOption; } set { this.ReadOnlyOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateKeyOption {\n");
        sb.Append("  Key: ").Append(Key).Append("\n");
        sb.Append("  Title: ").Append(Title).Append("\n");
        sb.Append("  ReadOnly: ").Append(ReadOnly).Append("\n");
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
/// A Json converter for type <see cref="CreateKeyOption" />
/// </summary>
public class CreateKeyOptionJsonConverter : JsonConverter<CreateKeyOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateKeyOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateKeyOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> key = default;
        Client.Option<string> title = default;
        Client.Option<bool?> readOnly = default;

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
                    case "title":
                        title = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "read_only":
                        readOnly = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        if (!key.IsSet)
            throw new ArgumentException("Property is required for class CreateKeyOption.", nameof(key));

        if (!title.IsSet)
            throw new ArgumentException("Property is required for class CreateKeyOption.", nameof(title));

        if (key.IsSet && key.Value == null)
            throw new ArgumentNullException(nameof(key), "Property is not nullable for class CreateKeyOption.");

        if (title.IsSet && title.Value == null)
            throw new ArgumentNullException(nameof(title), "Property is not nullable for class CreateKeyOption.");

        if (readOnly.IsSet && readOnly.Value == null)
            throw new ArgumentNullException(nameof(readOnly), "Property is not nullable for class CreateKeyOption.");

        return new CreateKeyOption(key.Value!, title.Value!, readOnly);
    }

    /// <summary>
    /// Serializes a <see cref="CreateKeyOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createKeyOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateKeyOption createKeyOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createKeyOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateKeyOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createKeyOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateKeyOption createKeyOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createKeyOption.Key == null)
            throw new ArgumentNullException(nameof(createKeyOption.Key), "Property is required for class CreateKeyOption.");

        if (createKeyOption.Title == null)
            throw new ArgumentNullException(nameof(createKeyOption.Title), "Property is required for class CreateKeyOption.");

        writer.WriteString("key", createKeyOption.Key);

        writer.WriteString("title", createKeyOption.Title);

        if (createKeyOption.ReadOnlyOption.IsSet)
            writer.WriteBoolean("read_only", createKeyOption.ReadOnlyOption.Value!.Value);
    }
}
