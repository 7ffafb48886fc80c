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
/// NodeInfoUsageUsers contains statistics about the users of this server
/// </summary>
public partial class NodeInfoUsageUsers : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NodeInfoUsageUsers" /> class.
    /// </summary>
    /// <param name="activeHalfyear">activeHalfyear</param>
    /// <param name="activeMonth">activeMonth</param>
    /// <param name="total">total</param>
    [JsonConstructor]
    public NodeInfoUsageUsers(Client.Option<long?> activeHalfyear = default, Client.Option<long?> activeMonth = default, Client.Option<long?> total = default)
    {
        ActiveHalfyearOption = activeHalfyear;
        ActiveMonthOption = activeMonth;
        TotalOption = total;
    }

    /// <summary>
    /// Used to track the state of ActiveHalfyear
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> ActiveHalfyearOption { get; private set; }

    /// <summary>
    /// Gets or Sets ActiveHalfyear
    /// </summary>
    [JsonPropertyName("active_halfyear")]
    public long? ActiveHalfyear { get { return this.ActiveHalfyearOption; } set { this.ActiveHalfyearOption = new(value); } }

    /// <summary>
    /// Used to track the state of ActiveMonth
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> ActiveMonthOption { get; private set; }

    /// <summary>
    /// Gets or Sets ActiveMonth
    /// </summary>
    [JsonPropertyName("active_month")]
    public long? ActiveMonth { get { return this.ActiveMonthOption; } set { this.ActiveMonthOption = new(value); } }

    /// <summary>
    /// Used to track the state of Total
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> TotalOption { get; private set; }

    /// <summary>
    /// Gets or Sets Total
    /// </summary>
    [JsonPropertyName("total")]
    public long? Total { get { return this.TotalOption; } set { this.TotalOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class NodeInfoUsageUsers {\n");
        sb.Append("  ActiveHalfyear: ").Append(ActiveHalfyear).Append("\n");
        sb.Append("  ActiveMonth: ").Append(ActiveMonth).Append("\n");
        sb.Append("  Total: ").Append(Total).Append("\n");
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
/// A Json converter for type <see cref="NodeInfoUsageUsers" />
/// </summary>
public class NodeInfoUsageUsersJsonConverter : JsonConverter<NodeInfoUsageUsers>
{
    /// <summary>
    /// Deserializes json to <see cref="NodeInfoUsageUsers" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override NodeInfoUsageUsers Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> activeHalfyear = default;
        Client.Option<long?> activeMonth = default;
        Client.Option<long?> total = default;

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
                    case "active_halfyear":
                        activeHalfyear = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "active_month":
                        activeMonth = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "total":
                        total = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    default:
                        break;
                }
            }
        }

        if (activeHalfyear.IsSet && activeHalfyear.Value == null)
            throw new ArgumentNullException(nameof(activeHalfyear), "Property is not nullable for class NodeInfoUsageUsers.");

        if (activeMonth.IsSet && activeMonth.Value == null)
            throw new ArgumentNullException(nameof(activeMonth), "Property is not nullable for class NodeInfoUsageUsers.");

        if (total.IsSet && total.Value == null)
            throw new ArgumentNullException(nameof(total), "Property is not nullable for class NodeInfoUsageUsers.");

        return new NodeInfoUsageUsers(activeHalfyear, activeMonth, total);
    }

    /// <summary>
    /// Serializes a <see cref="NodeInfoUsageUsers" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfoUsageUsers"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, NodeInfoUsageUsers nodeInfoUsageUsers, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, nodeInfoUsageUsers, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="NodeInfoUsageUsers" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfoUsageUsers"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, NodeInfoUsageUsers nodeInfoUsageUsers, JsonSerializerOptions jsonSerializerOptions)
    {
        if (nodeInfoUsageUsers.ActiveHalfyearOption.IsSet)
            writer.WriteNumber("active_halfyear", nodeInfoUsageUsers.ActiveHalfyearOption.Value!.Value);

        if (nodeInfoUsageUsers.ActiveMonthOption.IsSet)
            writer.WriteNumber("active_month", nodeInfoUsageUsers.ActiveMonthOption.Value!.Value);

        if (nodeInfoUsageUsers.TotalOption.IsSet)
            writer.WriteNumber("total", nodeInfoUsageUsers.TotalOption.Value!.Value);
    }
}
