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
/// CommitAffectedFiles store information about files affected by the commit
/// </summary>
public partial class CommitAffectedFiles : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CommitAffectedFiles" /> class.
    /// </summary>
    /// <param name="filename">filename</param>
    /// <param name="status">status</param>
    [JsonConstructor]
    public CommitAffectedFiles(Client.Option<string> filename = default, Client.Option<string> status = default)
    {
        FilenameOption = filename;
        StatusOption = status;
    }

    /// <summary>
    /// Used to track the state of Filename
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> FilenameOption { get; private set; }

    /// <summary>
    /// Gets or Sets Filename
    /// </summary>
    [JsonPropertyName("filename")]
    public string Filename { get { return this.FilenameOption; } set { this.FilenameOption = new(value); } }

    /// <summary>
    /// Used to track the state of Status
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> StatusOption { get; private set; }

    /// <summary>
    /// Gets or Sets Status
    /// </summary>
    [JsonPropertyName("status")]
    public string Status { get { return this.StatusOption; } set { this.StatusOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CommitAffectedFiles {\n");
        sb.Append("  Filename: ").Append(Filename).Append("\n");
        sb.Append("  Status: ").Append(Status).Append("\n");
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
/// A Json converter for type <see cref="CommitAffectedFiles" />
/// </summary>
public class CommitAffectedFilesJsonConverter : JsonConverter<CommitAffectedFiles>
{
    /// <summary>
    /// Deserializes json to <see cref="CommitAffectedFiles" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CommitAffectedFiles Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> filename = default;
        Client.Option<string> status = default;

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
                    case "filename":
                        filename = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "status":
                        status = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (filename.IsSet && filename.Value == null)
            throw new ArgumentNullException(nameof(filename), "Property is not nullable for class CommitAffectedFiles.");

        if (status.IsSet && status.Value == null)
            throw new ArgumentNullException(nameof(status), "Property is not nullable for class CommitAffectedFiles.");

        return new CommitAffectedFiles(filename, status);
    }

    /// <summary>
    /// Serializes a <see cref="CommitAffectedFiles" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitAffectedFiles"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CommitAffectedFiles commitAffectedFiles, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, commitAffectedFiles, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CommitAffectedFiles" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitAffectedFiles"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CommitAffectedFiles commitAffectedFiles, JsonSerializerOptions jsonSerializerOptions)
    {
        if (commitAffectedFiles.FilenameOption.IsSet && commitAffectedFiles.Filename == null)
            throw new ArgumentNullException(nameof(commitAffectedFiles.Filename), "Property is required for class CommitAffectedFiles.");

        if (commitAffectedFiles.StatusOption.IsSet && commitAffectedFiles.Status == null)
            throw new ArgumentNullException(nameof(commitAffectedFiles.Status), "Property is required for class CommitAffectedFiles.");

        if (commitAffectedFiles.FilenameOption.IsSet)
            writer.WriteString("filename", commitAffectedFiles.Filename);

        if (commitAffectedFiles.StatusOption.IsSet)
            writer.WriteString("status", commitAffectedFiles.Status);
    }
}
