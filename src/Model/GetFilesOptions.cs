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
/// GetFilesOptions options for retrieving metadate and content of multiple files
/// </summary>
public partial class GetFilesOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GetFilesOptions" /> class.
    /// </summary>
    /// <param name="files">files</param>
    [JsonConstructor]
    public GetFilesOptions(Client.Option<List<string>> files = default)
    {
        FilesOption = files;
    }

    /// <summary>
    /// Used to track the state of Files
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> FilesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Files
    /// </summary>
    [JsonPropertyName("files")]
    public List<string> Files { get { return this.FilesOption; } set { this.FilesOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class GetFilesOptions {\n");
        sb.Append("  Files: ").Append(Files).Append("\n");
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
/// A Json converter for type <see cref="GetFilesOptions" />
/// </summary>
public class GetFilesOptionsJsonConverter : JsonConverter<GetFilesOptions>
{
    /// <summary>
    /// Deserializes json to <see cref="GetFilesOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GetFilesOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<string>> files = default;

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
                    case "files":
                        files = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (files.IsSet && files.Value == null)
            throw new ArgumentNullException(nameof(files), "Property is not nullable for class GetFilesOptions.");

        return new GetFilesOptions(files);
    }

    /// <summary>
    /// Serializes a <see cref="GetFilesOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="getFilesOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GetFilesOptions getFilesOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, getFilesOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GetFilesOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="getFilesOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GetFilesOptions getFilesOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        if (getFilesOptions.FilesOption.IsSet && getFilesOptions.Files == null)
            throw new ArgumentNullException(nameof(getFilesOptions.Files), "Property is required for class GetFilesOptions.");

        if (getFilesOptions.FilesOption.IsSet)
        {
            writer.WritePropertyName("files");
            JsonSerializer.Serialize(writer, getFilesOptions.Files, jsonSerializerOptions);
        }
    }
}
