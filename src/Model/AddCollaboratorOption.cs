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
/// AddCollaboratorOption options when adding a user as a collaborator of a repository
/// </summary>
public partial class AddCollaboratorOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AddCollaboratorOption" /> class.
    /// </summary>
    /// <param name="permission">permission</param>
    [JsonConstructor]
    public AddCollaboratorOption(Client.Option<string> permission = default)
    {
        PermissionOption = permission;
    }

    /// <summary>
    /// Used to track the state of Permission
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> PermissionOption { get; private set; }

    /// <summary>
    /// Gets or Sets Permission
    /// </summary>
    [JsonPropertyName("permission")]
    public string Permission { get { return this.PermissionOption; } set { this.PermissionOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class AddCollaboratorOption {\n");
        sb.Append("  Permission: ").Append(Permission).Append("\n");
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
/// A Json converter for type <see cref="AddCollaboratorOption" />
/// </summary>
public class AddCollaboratorOptionJsonConverter : JsonConverter<AddCollaboratorOption>
{
    /// <summary>
    /// Deserializes json to <see cref="AddCollaboratorOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override AddCollaboratorOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> permission = default;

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
                    case "permission":
                        permission = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (permission.IsSet && permission.Value == null)
            throw new ArgumentNullException(nameof(permission), "Property is not nullable for class AddCollaboratorOption.");

        return new AddCollaboratorOption(permission);
    }

    /// <summary>
    /// Serializes a <see cref="AddCollaboratorOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="addCollaboratorOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, AddCollaboratorOption addCollaboratorOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, addCollaboratorOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="AddCollaboratorOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="addCollaboratorOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, AddCollaboratorOption addCollaboratorOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (addCollaboratorOption.PermissionOption.IsSet && addCollaboratorOption.Permission == null)
            throw new ArgumentNullException(nameof(addCollaboratorOption.Permission), "Property is required for class AddCollaboratorOption.");

        if (addCollaboratorOption.PermissionOption.IsSet)
            writer.WriteString("permission", addCollaboratorOption.Permission);
    }
}
