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
/// CreateForkOption options for creating a fork
/// </summary>
public partial class CreateForkOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateForkOption" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="organization">organization</param>
    [JsonConstructor]
    public CreateForkOption(Client.Option<string> name = default, Client.Option<string> organization = default)
    {
        NameOption = name;
        OrganizationOption = organization;
    }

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
    /// Used to track the state of Organization
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> OrganizationOption { get; private set; }

    /// <summary>
    /// Gets or Sets Organization
    /// </summary>
    [JsonPropertyName("organization")]
    public string Organization { get { return this.OrganizationOption; } set { this.OrganizationOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateForkOption {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Organization: ").Append(Organization).Append("\n");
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
/// A Json converter for type <see cref="CreateForkOption" />
/// </summary>
public class CreateForkOptionJsonConverter : JsonConverter<CreateForkOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateForkOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateForkOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> name = default;
        Client.Option<string> organization = default;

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
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "organization":
                        organization = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class CreateForkOption.");

        if (organization.IsSet && organization.Value == null)
            throw new ArgumentNullException(nameof(organization), "Property is not nullable for class CreateForkOption.");

        return new CreateForkOption(name, organization);
    }

    /// <summary>
    /// Serializes a <see cref="CreateForkOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createForkOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateForkOption createForkOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createForkOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateForkOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createForkOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateForkOption createForkOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createForkOption.NameOption.IsSet && createForkOption.Name == null)
            throw new ArgumentNullException(nameof(createForkOption.Name), "Property is required for class CreateForkOption.");

        if (createForkOption.OrganizationOption.IsSet && createForkOption.Organization == null)
            throw new ArgumentNullException(nameof(createForkOption.Organization), "Property is required for class CreateForkOption.");

        if (createForkOption.NameOption.IsSet)
            writer.WriteString("name", createForkOption.Name);

        if (createForkOption.OrganizationOption.IsSet)
            writer.WriteString("organization", createForkOption.Organization);
    }
}
