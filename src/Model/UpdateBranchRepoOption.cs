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
/// UpdateBranchRepoOption options when updating a branch in a repository
/// </summary>
public partial class UpdateBranchRepoOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateBranchRepoOption" /> class.
    /// </summary>
    /// <param name="name">name</param>
    [JsonConstructor]
    public UpdateBranchRepoOption(string name)
    {
        Name = name;
    }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get; set; }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class UpdateBranchRepoOption {\n");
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
/// A Json converter for type <see cref="UpdateBranchRepoOption" />
/// </summary>
public class UpdateBranchRepoOptionJsonConverter : JsonConverter<UpdateBranchRepoOption>
{
    /// <summary>
    /// Deserializes json to <see cref="UpdateBranchRepoOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override UpdateBranchRepoOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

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
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (!name.IsSet)
            throw new ArgumentException("Property is required for class UpdateBranchRepoOption.", nameof(name));

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class UpdateBranchRepoOption.");

        return new UpdateBranchRepoOption(name.Value!);
    }

    /// <summary>
    /// Serializes a <see cref="UpdateBranchRepoOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateBranchRepoOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, UpdateBranchRepoOption updateBranchRepoOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, updateBranchRepoOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="UpdateBranchRepoOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateBranchRepoOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, UpdateBranchRepoOption updateBranchRepoOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (updateBranchRepoOption.Name == null)
            throw new ArgumentNullException(nameof(updateBranchRepoOption.Name), "Property is required for class UpdateBranchRepoOption.");

        writer.WriteString("name", updateBranchRepoOption.Name);
    }
}
