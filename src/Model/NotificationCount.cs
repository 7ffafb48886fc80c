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
/// NotificationCount number of unread notifications
/// </summary>
public partial class NotificationCount : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NotificationCount" /> class.
    /// </summary>
    /// <param name="varNew">varNew</param>
    [JsonConstructor]
    public NotificationCount(Client.Option<long?> varNew = default)
    {
        NewOption = varNew;
    }

    /// <summary>
    /// Used to track the state of New
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> NewOption { get; private set; }

    /// <summary>
    /// Gets or Sets New
    /// </summary>
    [JsonPropertyName("new")]
    public long? New { get { return this.NewOption; } set { this.NewOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class NotificationCount {\n");
        sb.Append("  New: ").Append(New).Append("\n");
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
/// A Json converter for type <see cref="NotificationCount" />
/// </summary>
public class NotificationCountJsonConverter : JsonConverter<NotificationCount>
{
    /// <summary>
    /// Deserializes json to <see cref="NotificationCount" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override NotificationCount Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> varNew = default;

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
                    case "new":
                        varNew = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    default:
                        break;
                }
            }
        }

        if (varNew.IsSet && varNew.Value == null)
            throw new ArgumentNullException(nameof(varNew), "Property is not nullable for class NotificationCount.");

        return new NotificationCount(varNew);
    }

    /// <summary>
    /// Serializes a <see cref="NotificationCount" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="notificationCount"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, NotificationCount notificationCount, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, notificationCount, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="NotificationCount" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="notificationCount"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, NotificationCount notificationCount, JsonSerializerOptions jsonSerializerOptions)
    {
        if (notificationCount.NewOption.IsSet)
            writer.WriteNumber("new", notificationCount.NewOption.Value!.Value);
    }
}
