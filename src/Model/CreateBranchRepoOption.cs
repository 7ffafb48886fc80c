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
/// CreateBranchRepoOption options when creating a branch in a repository
/// </summary>
public partial class CreateBranchRepoOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateBranchRepoOption" /> class.
    /// </summary>
    /// <param name="newBranchName">newBranchName</param>
    /// <param name="oldRefName">oldRefName</param>
    [JsonConstructor]
    public CreateBranchRepoOption(string newBranchName, Client.Option<string> oldRefName = default)
    {
        NewBranchName = newBranchName;
        OldRefNameOption = oldRefName;
    }

    /// <summary>
    /// Gets or Sets NewBranchName
    /// </summary>
    [JsonPropertyName("new_branch_name")]
    public string NewBranchName { get; set; }

    /// <summary>
    /// Used to track the state of OldRefName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> OldRefNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets OldRefName
    /// </summary>
    [JsonPropertyName("old_ref_name")]
    public string OldRefName { get { return this.OldRefNameOption; } set { this.OldRefNameOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateBranchRepoOption {\n");
        sb.Append("  NewBranchName: ").Append(NewBranchName).Append("\n");
        sb.Append("  OldRefName: ").Append(OldRefName).Append("\n");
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
/// A Json converter for type <see cref="CreateBranchRepoOption" />
/// </summary>
public class CreateBranchRepoOptionJsonConverter : JsonConverter<CreateBranchRepoOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateBranchRepoOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateBranchRepoOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> newBranchName = default;
        Client.Option<string> oldRefName = default;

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
                    case "new_branch_name":
                        newBranchName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "old_ref_name":
                        oldRefName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (!newBranchName.IsSet)
            throw new ArgumentException("Property is required for class CreateBranchRepoOption.", nameof(newBranchName));

        if (newBranchName.IsSet && newBranchName.Value == null)
            throw new ArgumentNullException(nameof(newBranchName), "Property is not nullable for class CreateBranchRepoOption.");

        if (oldRefName.IsSet && oldRefName.Value == null)
            throw new ArgumentNullException(nameof(oldRefName), "Property is not nullable for class CreateBranchRepoOption.");

        return new CreateBranchRepoOption(newBranchName.Value!, oldRefName);
    }

    /// <summary>
    /// Serializes a <see cref="CreateBranchRepoOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createBranchRepoOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateBranchRepoOption createBranchRepoOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createBranchRepoOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateBranchRepoOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createBranchRepoOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateBranchRepoOption createBranchRepoOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (createBranchRepoOption.NewBranchName == null)
            throw new ArgumentNullException(nameof(createBranchRepoOption.NewBranchName), "Property is required for class CreateBranchRepoOption.");

        if (createBranchRepoOption.OldRefNameOption.IsSet && createBranchRepoOption.OldRefName == null)
            throw new ArgumentNullException(nameof(createBranchRepoOption.OldRefName), "Property is required for class CreateBranchRepoOption.");

        writer.WriteString("new_branch_name", createBranchRepoOption.NewBranchName);

        if (createBranchRepoOption.OldRefNameOption.IsSet)
            writer.WriteString("old_ref_name", createBranchRepoOption.OldRefName);
    }
}
