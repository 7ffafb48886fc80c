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
/// RepositoryMeta basic repository information
/// </summary>
public partial class RepositoryMeta : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RepositoryMeta" /> class.
    /// </summary>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="owner">owner</param>
    /// <param name="fullName">fullName</param>
    [JsonConstructor]
    public RepositoryMeta(Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<string> owner = default, Client.Option<string> fullName = default)
    {
        IdOption = id;
        NameOption = name;
        OwnerOption = owner;
        FullNameOption = fullName;
    }

    /// <summary>
    /// Used to track the state of Id
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> IdOption { get; private set; }

    /// <summary>
    /// Gets or Sets Id
    /// </summary>
    [JsonPropertyName("id")]
    public long? Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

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
    /// Used to track the state of Owner
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> OwnerOption { get; private set; }

    /// <summary>
    /// Gets or Sets Owner
    /// </summary>
    [JsonPropertyName("owner")]
    public string Owner { get { return this.OwnerOption; } set { this.OwnerOption = new(value); } }

    /// <summary>
    /// Used to track the state of FullName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> FullNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets FullName
    /// </summary>
    [JsonPropertyName("full_name")]
    public string FullName { get { return this.FullNameOption; } set { this.FullNameOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class RepositoryMeta {\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Owner: ").Append(Owner).Append("\n");
        sb.Append("  FullName: ").Append(FullName).Append("\n");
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
/// A Json converter for type <see cref="RepositoryMeta" />
/// </summary>
public class RepositoryMetaJsonConverter : JsonConverter<RepositoryMeta>
{
    /// <summary>
    /// Deserializes json to <see cref="RepositoryMeta" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override RepositoryMeta Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> id = default;
        Client.Option<string> name = default;
        Client.Option<string> owner = default;
        Client.Option<string> fullName = default;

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
                    case "id":
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "owner":
                        owner = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "full_name":
                        fullName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class RepositoryMeta.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class RepositoryMeta.");

        if (owner.IsSet && owner.Value == null)
            throw new ArgumentNullException(nameof(owner), "Property is not nullable for class RepositoryMeta.");

        if (fullName.IsSet && fullName.Value == null)
            throw new ArgumentNullException(nameof(fullName), "Property is not nullable for class RepositoryMeta.");

        return new RepositoryMeta(id, name, owner, fullName);
    }

    /// <summary>
    /// Serializes a <see cref="RepositoryMeta" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="repositoryMeta"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, RepositoryMeta repositoryMeta, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, repositoryMeta, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="RepositoryMeta" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="repositoryMeta"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, RepositoryMeta repositoryMeta, JsonSerializerOptions jsonSerializerOptions)
    {
        if (repositoryMeta.NameOption.IsSet && repositoryMeta.Name == null)
            throw new ArgumentNullException(nameof(repositoryMeta.Name), "Property is required for class RepositoryMeta.");

        if (repositoryMeta.OwnerOption.IsSet && repositoryMeta.Owner == null)
            throw new ArgumentNullException(nameof(repositoryMeta.Owner), "Property is required for class RepositoryMeta.");

        if (repositoryMeta.FullNameOption.IsSet && repositoryMeta.FullName == null)
            throw new ArgumentNullException(nameof(repositoryMeta.FullName), "Property is required for class RepositoryMeta.");

        if (repositoryMeta.IdOption.IsSet)
            writer.WriteNumber("id", repositoryMeta.IdOption.Value!.Value);

        if (repositoryMeta.NameOption.IsSet)
            writer.WriteString("name", repositoryMeta.Name);

        if (repositoryMeta.OwnerOption.IsSet)
            writer.WriteString("owner", repositoryMeta.Owner);

        if (repositoryMeta.FullNameOption.IsSet)
            writer.WriteString("full_name", repositoryMeta.FullName);
    }
}
