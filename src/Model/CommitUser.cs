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
/// CommitUser contains information of a user in the context of a commit
/// </summary>
public partial class CommitUser : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CommitUser" /> class.
    /// </summary>
    /// <param name="date">date</param>
    /// <param name="email">email</param>
    /// <param name="name">name</param>
    [JsonConstructor]
    public CommitUser(Client.Option<string> date = default, Client.Option<string> email = default, Client.Option<string> name = default)
    {
        DateOption = date;
        EmailOption = email;
        NameOption = name;
    }

    /// <summary>
    /// Used to track the state of Date
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DateOption { get; private set; }

    /// <summary>
    /// Gets or Sets Date
    /// </summary>
    [JsonPropertyName("date")]
    public string Date { get { return this.DateOption; } set { this.DateOption = new(value); } }

    /// <summary>
    /// Used to track the state of Email
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> EmailOption { get; private set; }

    /// <summary>
    /// Gets or Sets Email
    /// </summary>
    [JsonPropertyName("email")]
    public string Email { get { return this.EmailOption; } set { this.EmailOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CommitUser {\n");
        sb.Append("  Date: ").Append(Date).Append("\n");
        sb.Append("  Email: ").Append(Email).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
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
/// A Json converter for type <see cref="CommitUser" />
/// </summary>
public class CommitUserJsonConverter : JsonConverter<CommitUser>
{
    /// <summary>
    /// Deserializes json to <see cref="CommitUser" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CommitUser Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> date = default;
        Client.Option<string> email = default;
        Client.Option<string> name = default;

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
                    case "date":
                        date = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "email":
                        email = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (date.IsSet && date.Value == null)
            throw new ArgumentNullException(nameof(date), "Property is not nullable for class CommitUser.");

        if (email.IsSet && email.Value == null)
            throw new ArgumentNullException(nameof(email), "Property is not nullable for class CommitUser.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class CommitUser.");

        return new CommitUser(date, email, name);
    }

    /// <summary>
    /// Serializes a <see cref="CommitUser" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitUser"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CommitUser commitUser, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, commitUser, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CommitUser" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="commitUser"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CommitUser commitUser, JsonSerializerOptions jsonSerializerOptions)
    {
        if (commitUser.DateOption.IsSet && commitUser.Date == null)
            throw new ArgumentNullException(nameof(commitUser.Date), "Property is required for class CommitUser.");

        if (commitUser.EmailOption.IsSet && commitUser.Email == null)
            throw new ArgumentNullException(nameof(commitUser.Email), "Property is required for class CommitUser.");

        if (commitUser.NameOption.IsSet && commitUser.Name == null)
            throw new ArgumentNullException(nameof(commitUser.Name), "Property is required for class CommitUser.");

        if (commitUser.DateOption.IsSet)
            writer.WriteString("date", commitUser.Date);

        if (commitUser.EmailOption.IsSet)
            writer.WriteString("email", commitUser.Email);

        if (commitUser.NameOption.IsSet)
            writer.WriteString("name", commitUser.Name);
    }
}
