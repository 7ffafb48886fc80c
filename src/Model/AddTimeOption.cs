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
/// AddTimeOption options for adding time to an issue
/// </summary>
public partial class AddTimeOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AddTimeOption" /> class.
    /// </summary>
    /// <param name="time">time</param>
    /// <param name="created">created</param>
    /// <param name="userName">userName</param>
    [JsonConstructor]
    public AddTimeOption(long time, Client.Option<DateTime?> created = default, Client.Option<string> userName = default)
    {
        Time = time;
        CreatedOption = created;
        UserNameOption = userName;
    }

    /// <summary>
    /// Gets or Sets Time
    /// </summary>
    [JsonPropertyName("time")]
    public long Time { get; set; }

    /// <summary>
    /// Used to track the state of Created
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Created
    /// </summary>
    [JsonPropertyName("created")]
    public DateTime? Created { get { return this.CreatedOption; } set { this.CreatedOption = new(value); } }

    /// <summary>
    /// Used to track the state of UserName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UserNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets UserName
    /// </summary>
    [JsonPropertyName("user_name")]
    public string UserName { get { return this.UserNameOption; } set { this.UserNameOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class AddTimeOption {\n");
        sb.Append("  Time: ").Append(Time).Append("\n");
        sb.Append("  Created: ").Append(Created).Append("\n");
        sb.Append("  UserName: ").Append(UserName).Append("\n");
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
/// A Json converter for type <see cref="AddTimeOption" />
/// </summary>
public class AddTimeOptionJsonConverter : JsonConverter<AddTimeOption>
{
    /// <summary>
    /// The format to use to serialize Created
    /// </summary>
    public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="AddTimeOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override AddTimeOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> time = default;
        Client.Option<DateTime?> created = default;
        Client.Option<string> userName = default;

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
                    case "time":
                        time = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "created":
                        created = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "user_name":
                        userName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (!time.IsSet)
            throw new ArgumentException("Property is required for class AddTimeOption.", nameof(time));

        if (time.IsSet && time.Value == null)
            throw new ArgumentNullException(nameof(time), "Property is not nullable for class AddTimeOption.");

        if (created.IsSet && created.Value == null)
            throw new ArgumentNullException(nameof(created), "Property is not nullable for class AddTimeOption.");

        if (userName.IsSet && userName.Value == null)
            throw new ArgumentNullException(nameof(userName), "Property is not nullable for class AddTimeOption.");

        return new AddTimeOption(time.Value!.Value, created, userName);
    }

    /// <summary>
    /// Serializes a <see cref="AddTimeOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="addTimeOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, AddTimeOption addTimeOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, addTimeOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="AddTimeOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="addTimeOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, AddTimeOption addTimeOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (addTimeOption.UserNameOption.IsSet && addTimeOption.UserName == null)
            throw new ArgumentNullException(nameof(addTimeOption.UserName), "Property is required for class AddTimeOption.");

        writer.WriteNumber("time", addTimeOption.Time);

        if (addTimeOption.CreatedOption.IsSet)
            writer.WriteString("created", addTimeOption.CreatedOption.Value!.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (addTimeOption.UserNameOption.IsSet)
            writer.WriteString("user_name", addTimeOption.UserName);
    }
}
