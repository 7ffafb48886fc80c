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
/// UpdateRepoAvatarOption options when updating the repo avatar
/// </summary>
public partial class UpdateRepoAvatarOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateRepoAvatarOption" /> class.
    /// </summary>
    /// <param name="image">image</param>
    [JsonConstructor]
    public UpdateRepoAvatarOption(Client.Option<string> image = default)
    {
        ImageOption = image;
    }

    /// <summary>
    /// Used to track the state of Image
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ImageOption { get; private set; }

    /// <summary>
    /// Gets or Sets Image
    /// </summary>
    [JsonPropertyName("image")]
    public string Image { get { return this.ImageOption; } set { this.ImageOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class UpdateRepoAvatarOption {\n");
        sb.Append("  Image: ").Append(Image).Append("\n");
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
/// A Json converter for type <see cref="UpdateRepoAvatarOption" />
/// </summary>
public class UpdateRepoAvatarOptionJsonConverter : JsonConverter<UpdateRepoAvatarOption>
{
    /// <summary>
    /// Deserializes json to <see cref="UpdateRepoAvatarOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override UpdateRepoAvatarOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> image = default;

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
                    case "image":
                        image = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        if (image.IsSet && image.Value == null)
            throw new ArgumentNullException(nameof(image), "Property is not nullable for class UpdateRepoAvatarOption.");

        return new UpdateRepoAvatarOption(image);
    }

    /// <summary>
    /// Serializes a <see cref="UpdateRepoAvatarOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateRepoAvatarOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, UpdateRepoAvatarOption updateRepoAvatarOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, updateRepoAvatarOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="UpdateRepoAvatarOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateRepoAvatarOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, UpdateRepoAvatarOption updateRepoAvatarOption, JsonSerializerOptions jsonSerializerOptions)
    {
        if (updateRepoAvatarOption.ImageOption.IsSet && updateRepoAvatarOption.Image == null)
            throw new ArgumentNullException(nameof(updateRepoAvatarOption.Image), "Property is required for class UpdateRepoAvatarOption.");

        if (updateRepoAvatarOption.ImageOption.IsSet)
            writer.WriteString("image", updateRepoAvatarOption.Image);
    }
}
