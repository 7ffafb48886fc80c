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
/// Badge represents a user badge
/// </summary>
public partial class Badge : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Badge" /> class.
    /// </summary>
    /// <param name="description">description</param>
    /// <param name="id">id</param>
    /// <param name="imageUrl">imageUrl</param>
    /// <param name="slug">slug</param>
    [JsonConstructor]
    public Badge(Client.Option<string> description = default, Client.Option<long?> id = default, Client.Option<string> imageUrl = default, Client.Option<string> slug = default)
    {
        DescriptionOption = description;
        IdOption = id;
        ImageUrlOption = imageUrl;
        SlugOption = slug;
    }

    /// <summary>
    /// Used to track the state of Description
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DescriptionOption { get; private set; }

    /// <summary>
    /// Gets or Sets Description
    /// </summary>
    [JsonPropertyName("description")]
    public string Description { get { return this.DescriptionOption; } set { this.DescriptionOption = new(value); } }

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
    /// Used to track the state of ImageUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ImageUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets ImageUrl
    /// </summary>
    [JsonPropertyName("image_url")]
    public string ImageUrl { get { return this.ImageUrlOption; } set { this.ImageUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of Slug
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> SlugOption { get; private set; }

    /// <summary>
    /// Gets or Sets Slug
    /// </summary>
    [JsonPropertyName("slug")]
    public string Slug { get { return this.SlugOption; } set { this.SlugOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Badge {\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  ImageUrl: ").Append(ImageUrl).Append("\n");
        sb.Append("  Slug: ").Append(Slug).Append("\n");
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
/// A Json converter for type <see cref="Badge" />
/// </summary>
public class BadgeJsonConverter : JsonConverter<Badge>
{
    /// <summary>
    /// Deserializes json to <see cref="Badge" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Badge Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> description = default;
        Client.Option<long?> id = default;
        Client.Option<string> imageUrl = default;
        Client.Option<string> slug = default;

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
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "image_url":
                        imageUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "slug":
                        slug = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class Badge.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Badge.");

        if (imageUrl.IsSet && imageUrl.Value == null)
            throw new ArgumentNullException(nameof(imageUrl), "Property is not nullable for class Badge.");

        if (slug.IsSet && slug.Value == null)
            throw new ArgumentNullException(nameof(slug), "Property is not nullable for class Badge.");

        return new Badge(description, id, imageUrl, slug);
    }

    /// <summary>
    /// Serializes a <see cref="Badge" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="badge"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Badge badge, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, badge, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Badge" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="badge"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Badge badge, JsonSerializerOptions jsonSerializerOptions)
    {
        if (badge.DescriptionOption.IsSet && badge.Description == null)
            throw new ArgumentNullException(nameof(badge.Description), "Property is required for class Badge.");

        if (badge.ImageUrlOption.IsSet && badge.ImageUrl == null)
            throw new ArgumentNullException(nameof(badge.ImageUrl), "Property is required for class Badge.");

        if (badge.SlugOption.IsSet && badge.Slug == null)
            throw new ArgumentNullException(nameof(badge.Slug), "Property is required for class Badge.");

        if (badge.DescriptionOption.IsSet)
            writer.WriteString("description", badge.Description);

        if (badge.IdOption.IsSet)
            writer.WriteNumber("id", badge.IdOption.Value!.Value);

        if (badge.ImageUrlOption.IsSet)
            writer.WriteString("image_url", badge.ImageUrl);

        if (badge.SlugOption.IsSet)
            writer.WriteString("slug", badge.Slug);
    }
}
