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
/// AnnotatedTagObject contains meta information of the tag object
/// </summary>
public partial class AnnotatedTagObject : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AnnotatedTagObject" /> class.
    /// </summary>
    /// <param name="sha">sha</param>
    /// <param name="type">type</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public AnnotatedTagObject(Client.Option<string> sha = default, Client.Option<string> type = default, Client.Option<string> url = default)
    {
        ShaOption = sha;
        TypeOption = type;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of Sha
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ShaOption { get; private set; }

    /// <summary>
    /// Gets or Sets Sha
    /// </summary>
    [JsonPropertyName("sha")]
    public string Sha { get { return this.ShaOption; } set { this.ShaOption = new(value); } }

    /// <summary>
    /// Used to track the state of Type
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TypeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Type
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get { return this.TypeOption; } set { this.TypeOption = new(value); } }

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
        sb.Append("class AnnotatedTagObject {\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
        sb.Append("  Type: ").Append(Type).Append("\n");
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
/// A Json converter for type <see cref="AnnotatedTagObject" />
/// </summary>
public class AnnotatedTagObjectJsonConverter : JsonConverter<AnnotatedTagObject>
{
    /// <summary>
    /// Deserializes json to <see cref="AnnotatedTagObject" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override AnnotatedTagObject Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> sha = default;
        Client.Option<string> type = default;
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
                    case "sha":
                        sha = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "type":
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "url":
                        url = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (sha.IsSet && sha.Value == null)
            throw new ArgumentNullException(nameof(sha), "Property is not nullable for class AnnotatedTagObject.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class AnnotatedTagObject.");

        if (url.IsSet && url.Value == null)
            throw new ArgumentNullException(nameof(url), "Property is not nullable for class AnnotatedTagObject.");

        return new AnnotatedTagObject(sha, type, url);
    }

    /// <summary>
    /// Serializes a <see cref="AnnotatedTagObject" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="annotatedTagObject"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, AnnotatedTagObject annotatedTagObject, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, annotatedTagObject, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="AnnotatedTagObject" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="annotatedTagObject"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, AnnotatedTagObject annotatedTagObject, JsonSerializerOptions jsonSerializerOptions)
    {
        if (annotatedTagObject.ShaOption.IsSet && annotatedTagObject.Sha == null)
            throw new ArgumentNullException(nameof(annotatedTagObject.Sha), "Property is required for class AnnotatedTagObject.");

        if (annotatedTagObject.TypeOption.IsSet && annotatedTagObject.Type == null)
            throw new ArgumentNullException(nameof(annotatedTagObject.Type), "Property is required for class AnnotatedTagObject.");

        if (annotatedTagObject.UrlOption.IsSet && annotatedTagObject.Url == null)
            throw new ArgumentNullException(nameof(annotatedTagObject.Url), "Property is required for class AnnotatedTagObject.");

        if (annotatedTagObject.ShaOption.IsSet)
            writer.WriteString("sha", annotatedTagObject.Sha);

        if (annotatedTagObject.TypeOption.IsSet)
            writer.WriteString("type", annotatedTagObject.Type);

        if (annotatedTagObject.UrlOption.IsSet)
            writer.WriteString("url", annotatedTagObject.Url);
    }
}
