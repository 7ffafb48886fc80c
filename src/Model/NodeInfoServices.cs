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
/// NodeInfoServices contains the third party sites this server can connect to via their application API
/// </summary>
public partial class NodeInfoServices : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NodeInfoServices" /> class.
    /// </summary>
    /// <param name="inbound">inbound</param>
    /// <param name="outbound">outbound</param>
    [JsonConstructor]
    public NodeInfoServices(Client.Option<List<string>> inbound = default, Client.Option<List<string>> outbound = default)
    {
        InboundOption = inbound;
        OutboundOption = outbound;
    }

    /// <summary>
    /// Used to track the state of Inbound
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> InboundOption { get; private set; }

    /// <summary>
    /// Gets or Sets Inbound
    /// </summary>
    [JsonPropertyName("inbound")]
    public List<string> Inbound { get { return this.InboundOption; } set { this.InboundOption = new(value); } }

    /// <summary>
    /// Used to track the state of Outbound
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> OutboundOption { get; private set; }

    /// <summary>
    /// Gets or Sets Outbound
    /// </summary>
    [JsonPropertyName("outbound")]
    public List<string> Outbound { get { return this.OutboundOption; } set { this.OutboundOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class NodeInfoServices {\n");
        sb.Append("  Inbound: ").Append(Inbound).Append("\n");
        sb.Append("  Outbound: ").Append(Outbound).Append("\n");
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
/// A Json converter for type <see cref="NodeInfoServices" />
/// </summary>
public class NodeInfoServicesJsonConverter : JsonConverter<NodeInfoServices>
{
    /// <summary>
    /// Deserializes json to <see cref="NodeInfoServices" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override NodeInfoServices Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<string>> inbound = default;
        Client.Option<List<string>> outbound = default;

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
                    case "inbound":
                        inbound = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "outbound":
                        outbound = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (inbound.IsSet && inbound.Value == null)
            throw new ArgumentNullException(nameof(inbound), "Property is not nullable for class NodeInfoServices.");

        if (outbound.IsSet && outbound.Value == null)
            throw new ArgumentNullException(nameof(outbound), "Property is not nullable for class NodeInfoServices.");

        return new NodeInfoServices(inbound, outbound);
    }

    /// <summary>
    /// Serializes a <see cref="NodeInfoServices" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfoServices"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, NodeInfoServices nodeInfoServices, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, nodeInfoServices, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="NodeInfoServices" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfoServices"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, NodeInfoServices nodeInfoServices, JsonSerializerOptions jsonSerializerOptions)
    {
        if (nodeInfoServices.InboundOption.IsSet && nodeInfoServices.Inbound == null)
            throw new ArgumentNullException(nameof(nodeInfoServices.Inbound), "Property is required for class NodeInfoServices.");

        if (nodeInfoServices.OutboundOption.IsSet && nodeInfoServices.Outbound == null)
            throw new ArgumentNullException(nameof(nodeInfoServices.Outbound), "Property is required for class NodeInfoServices.");

        if (nodeInfoServices.InboundOption.IsSet)
        {
            writer.WritePropertyName("inbound");
            JsonSerializer.Serialize(writer, nodeInfoServices.Inbound, jsonSerializerOptions);
        }

        if (nodeInfoServices.OutboundOption.IsSet)
        {
            writer.WritePropertyName("outbound");
            JsonSerializer.Serialize(writer, nodeInfoServices.Outbound, jsonSerializerOptions);
        }
    }
}
