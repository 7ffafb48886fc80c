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
/// CommitDateOptions store dates for GIT_AUTHOR_DATE and GIT_COMMITTER_DATE
/// </summary>
public partial class CommitDateOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CommitDateOptions" /> class.
    /// </summary>
    /// <param name="author">author</param>
    /// <param name="committer">committer</param>
    [JsonConstructor]
    public CommitDateOptions(Client.Option<DateTime?> author = default, Client.Option<DateTime?> committer = default)
    {
        AuthorOption = author;
        CommitterOption = committer;
    }

    /// <summary>
    /// Used to track the state of Author
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> AuthorOption { get; private set; }

    /// <summary>
    /// Gets or Sets Author
    /// </summary>
    [JsonPropertyName("author")]
    public DateTime? Author { get { return this.AuthorOption; } set { this.AuthorOption = new(value); } }

    /// <summary>
    /// Used to track the state of Committer
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CommitterOption { get; private set; }

    /// <summary>
    /// Gets or Sets Committer
    /// </summary>
    [JsonPropertyName("committer")]
    public DateTime? Committer { get { return this.CommitterOption; } set { this.CommitterOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CommitDateOptions {\n");
        sb.Append("  Author: ").Append(Author).Append("\n");
        sb.Append("  Committer: ").Append(Committer).Append("\n");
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
/// A Json converter for type <see cref="CommitDateOptions" />
/// </summary>
public class CommitDateOptionsJsonConverter : JsonConverter<CommitDateOptions>
{
    /// <summary>
    /// The format to use to serialize Author
    /// </summary>
    public static string AuthorFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// The format to use to serialize Committer
    /// </summary>
    public static string CommitterFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="CommitDateOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CommitDateOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<DateTime?> author = default;
        Client.Option<DateTime?> committer = default;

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
                    case "author":
                        author = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "committer":
                        committer = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (author.IsSet && author.Value == null)
            throw new ArgumentNullException(nameof(author), "Property is not nullable for class CommitDateOptions.");

        if (committer.IsSet && committer.Value == null)
            throw new ArgumentNullException(nameof(committer), "Property is not nullable for class CommitDateOptions.");

        return new CommitDateOptions(author, committer);
    }

    /// <summary>
    /// Serializes a <see cref="CommitDateOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitDateOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CommitDateOptions commitDateOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, commitDateOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CommitDateOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitDateOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CommitDateOptions commitDateOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        if (commitDateOptions.AuthorOption.IsSet)
            writer.WriteString("author", commitDateOptions.AuthorOption.Value!.Value.ToString(AuthorFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (commitDateOptions.CommitterOption.IsSet)
            writer.WriteString("committer", commitDateOptions.CommitterOption.Value!.Value.ToString(CommitterFormat, System.Globalization.CultureInfo.InvariantCulture));
    }
}
