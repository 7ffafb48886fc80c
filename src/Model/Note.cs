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
/// Note contains information related to a git note
/// </summary>
public partial class Note : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Note" /> class.
    /// </summary>
    /// <param name="commit">commit</param>
    /// <param name="message">message</param>
    [JsonConstructor]
    public Note(Client.Option<Commit> commit = default, Client.Option<string> message = default)
    {
        CommitOption = commit;
        MessageOption = message;
    }

    /// <summary>
    /// Used to track the state of Commit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Commit> CommitOption { get; private set; }

    /// <summary>
    /// Gets or Sets Commit
    /// </summary>
    [JsonPropertyName("commit")]
    public Commit Commit { get { return this.CommitOption; } set { this.CommitOption = new(value); } }

    /// <summary>
    /// Used to track the state of Message
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> MessageOption { get; private set; }

    /// <summary>
    /// Gets or Sets Message
    /// </summary>
    [JsonPropertyName("message")]
    public string Message { get { return this.MessageOption; } set { this.MessageOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Note {\n");
        sb.Append("  Commit: ").Append(Commit).Append("\n");
        sb.Append("  Message: ").Append(Message).Append("\n");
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
/// A Json converter for type <see cref="Note" />
/// </summary>
public class NoteJsonConverter : JsonConverter<Note>
{
    /// <summary>
    /// Deserializes json to <see cref="Note" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Note Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<Commit> commit = default;
        Client.Option<string> message = default;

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
                    case "commit":
                        commit = new Client.Option<Commit>(JsonSerializer.Deserialize<Commit>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "message":
                        message = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (commit.IsSet && commit.Value == null)
            throw new ArgumentNullException(nameof(commit), "Property is not nullable for class Note.");

        if (message.IsSet && message.Value == null)
            throw new ArgumentNullException(nameof(message), "Property is not nullable for class Note.");

        return new Note(commit, message);
    }

    /// <summary>
    /// Serializes a <see cref="Note" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="note"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Note note, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, note, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Note" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="note"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Note note, JsonSerializerOptions jsonSerializerOptions)
    {
        if (note.CommitOption.IsSet && note.Commit == null)
            throw new ArgumentNullException(nameof(note.Commit), "Property is required for class Note.");

        if (note.MessageOption.IsSet && note.Message == null)
            throw new ArgumentNullException(nameof(note.Message), "Property is required for class Note.");

        if (note.CommitOption.IsSet)
        {
            writer.WritePropertyName("commit");
            JsonSerializer.Serialize(writer, note.Commit, jsonSerializerOptions);
        }

        if (note.MessageOption.IsSet)
            writer.WriteString("message", note.Message);
    }
}
