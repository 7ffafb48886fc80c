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
/// RepoTopicOptions a collection of repo topic names
/// </summary>
public partial class RepoTopicOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RepoTopicOptions" /> class.
    /// </summary>
    /// <param name="topics">topics</param>
    [JsonConstructor]
    public RepoTopicOptions(Client.Option<List<string>> topics = default)
    {
        TopicsOption = topics;
    }

    /// <summary>
    /// Used to track the state of Topics
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> TopicsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Topics
    /// </summary>
    [JsonPropertyName("topics")]
    public List<string> Topics { get { return this.TopicsOption; } set { this.TopicsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class RepoTopicOptions {\n");
        sb.Append("  Topics: ").Append(Topics).Append("\n");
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
/// A Json converter for type <see cref="RepoTopicOptions" />
/// </summary>
public class RepoTopicOptionsJsonConverter : JsonConverter<RepoTopicOptions>
{
    /// <summary>
    /// Deserializes json to <see cref="RepoTopicOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override RepoTopicOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<string>> topics = default;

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
                    case "topics":
                        topics = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (topics.IsSet && topics.Value == null)
            throw new ArgumentNullException(nameof(topics), "Property is not nullable for class RepoTopicOptions.");

        return new RepoTopicOptions(topics);
    }

    /// <summary>
    /// Serializes a <see cref="RepoTopicOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="repoTopicOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, RepoTopicOptions repoTopicOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, repoTopicOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="RepoTopicOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="repoTopicOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, RepoTopicOptions repoTopicOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        if (repoTopicOptions.TopicsOption.IsSet && repoTopicOptions.Topics == null)
            throw new ArgumentNullException(nameof(repoTopicOptions.Topics), "Property is required for class RepoTopicOptions.");

        if (repoTopicOptions.TopicsOption.IsSet)
        {
            writer.WritePropertyName("topics");
            JsonSerializer.Serialize(writer, repoTopicOptions.Topics, jsonSerializerOptions);
        }
    }
}
