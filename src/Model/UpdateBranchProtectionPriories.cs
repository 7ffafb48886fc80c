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
/// UpdateBranchProtectionPriories a list of branch protection ids in their new order of priority
/// </summary>
public partial class UpdateBranchProtectionPriories : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateBranchProtectionPriories" /> class.
    /// </summary>
    /// <param name="ids">ids</param>
    [JsonConstructor]
    public UpdateBranchProtectionPriories(Client.Option<List<long>> ids = default)
    {
        IdsOption = ids;
    }

    /// <summary>
    /// Used to track the state of Ids
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<long>> IdsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Ids
    /// </summary>
    [JsonPropertyName("ids")]
    public List<long> Ids { get { return this.IdsOption; } set { this.IdsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class UpdateBranchProtectionPriories {\n");
        sb.Append("  Ids: ").Append(Ids).Append("\n");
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
/// A Json converter for type <see cref="UpdateBranchProtectionPriories" />
/// </summary>
public class UpdateBranchProtectionPrioriesJsonConverter : JsonConverter<UpdateBranchProtectionPriories>
{
    /// <summary>
    /// Deserializes json to <see cref="UpdateBranchProtectionPriories" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override UpdateBranchProtectionPriories Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<long>> ids = default;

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
                    case "ids":
                        ids = new Client.Option<List<long>>(JsonSerializer.Deserialize<List<long>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (ids.IsSet && ids.Value == null)
            throw new ArgumentNullException(nameof(ids), "Property is not nullable for class UpdateBranchProtectionPriories.");

        return new UpdateBranchProtectionPriories(ids);
    }

    /// <summary>
    /// Serializes a <see cref="UpdateBranchProtectionPriories" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateBranchProtectionPriories"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, UpdateBranchProtectionPriories updateBranchProtectionPriories, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, updateBranchProtectionPriories, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="UpdateBranchProtectionPriories" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="updateBranchProtectionPriories"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, UpdateBranchProtectionPriories updateBranchProtectionPriories, JsonSerializerOptions jsonSerializerOptions)
    {
        if (updateBranchProtectionPriories.IdsOption.IsSet && updateBranchProtectionPriories.Ids == null)
            throw new ArgumentNullException(nameof(updateBranchProtectionPriories.Ids), "Property is required for class UpdateBranchProtectionPriories.");

        if (updateBranchProtectionPriories.IdsOption.IsSet)
        {
            writer.WritePropertyName("ids");
            JsonSerializer.Serialize(writer, updateBranchProtectionPriories.Ids, jsonSerializerOptions);
        }
    }
}
