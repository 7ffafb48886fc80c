/*
 * Models a server metadata document with six optional members and converts it to and from JSON
 * with System.Text.Json. Each member is held in a Client.Option, so the constructor and the
 * converter can carry whether a value was present, and each plain property reads through its
 * Option and replaces it on assignment. NodeInfoJsonConverter.Read scans only the top-level keys
 * and hands the protocols list and the services, software and usage objects to JsonSerializer with
 * the caller's options. It then rejects any key that arrived as null before building the instance.
 * Write opens an object and lets WriteProperties emit only the members that are set.
 */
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
/// NodeInfo contains standardized way of exposing metadata about a server running one of the distributed social networks
/// </summary>
public partial class NodeInfo : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NodeInfo" /> class.
    /// </summary>
    /// <param name="openRegistrations">openRegistrations</param>
    /// <param name="protocols">protocols</param>
    /// <param name="services">services</param>
    /// <param name="software">software</param>
    /// <param name="usage">usage</param>
    /// <param name="version">version</param>
    [JsonConstructor]
    public NodeInfo(Client.Option<bool?> openRegistrations = default, Client.Option<List<string>> protocols = default, Client.Option<NodeInfoServices> services = default, Client.Option<NodeInfoSoftware> software = default, Client.Option<NodeInfoUsage> usage = default, Client.Option<string> version = default)
    {
        // Options are stored exactly as passed. A member left at its default here stays unset and
        // is skipped by WriteProperties, while the converter's Read hands over every Option it
        // filled.
        OpenRegistrationsOption = openRegistrations;
        ProtocolsOption = protocols;
        ServicesOption = services;
        SoftwareOption = software;
        UsageOption = usage;
        VersionOption = version;
    }

    /// <summary>
    /// Used to track the state of OpenRegistrations
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> OpenRegistrationsOption { get; private set; }

    /// <summary>
    /// Gets or Sets OpenRegistrations
    /// </summary>
    [JsonPropertyName("open_registrations")]
    public bool? OpenRegistrations { get { return this.OpenRegistrationsOption; } set { this.OpenRegistrationsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Protocols
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> ProtocolsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Protocols
    /// </summary>
    [JsonPropertyName("protocols")]
    public List<string> Protocols { get { return this.ProtocolsOption; } set { this.ProtocolsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Services
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<NodeInfoServices> ServicesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Services
    /// </summary>
    [JsonPropertyName("services")]
    public NodeInfoServices Services { get { return this.ServicesOption; } set { this.ServicesOption = new(value); } }

    /// <summary>
    /// Used to track the state of Software
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<NodeInfoSoftware> SoftwareOption { get; private set; }

    /// <summary>
    /// Gets or Sets Software
    /// </summary>
    [JsonPropertyName("software")]
    public NodeInfoSoftware Software { get { return this.SoftwareOption; } set { this.SoftwareOption = new(value); } }

    /// <summary>
    /// Used to track the state of Usage
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<NodeInfoUsage> UsageOption { get; private set; }

    /// <summary>
    /// Gets or Sets Usage
    /// </summary>
    [JsonPropertyName("usage")]
    public NodeInfoUsage Usage { get { return this.UsageOption; } set { this.UsageOption = new(value); } }

    /// <summary>
    /// Used to track the state of Version
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> VersionOption { get; private set; }

    /// <summary>
    /// Gets or Sets Version
    /// </summary>
    [JsonPropertyName("version")]
    public string Version { get { return this.VersionOption; } set { this.VersionOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // StringBuilder.Append(object) uses each value's ToString. Null members add nothing after
        // their label, Protocols prints the List type name rather than its items, and the nested
        // models print their own multi-line blocks.
        StringBuilder sb = new StringBuilder();
        sb.Append("class NodeInfo {\n");
        sb.Append("  OpenRegistrations: ").Append(OpenRegistrations).Append("\n");
        sb.Append("  Protocols: ").Append(Protocols).Append("\n");
        sb.Append("  Services: ").Append(Services).Append("\n");
        sb.Append("  Software: ").Append(Software).Append("\n");
        sb.Append("  Usage: ").Append(Usage).Append("\n");
        sb.Append("  Version: ").Append(Version).Append("\n");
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
        // No rules are checked, so validating a NodeInfo always yields zero results.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="NodeInfo" />
/// </summary>
public class NodeInfoJsonConverter : JsonConverter<NodeInfo>
{
    /// <summary>
    /// Deserializes json to <see cref="NodeInfo" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override NodeInfo Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is kept so the loop can tell this object's own closing
        // token and top-level keys from those of nested values. For an object starting at depth 0,
        // its keys sit at depth 1 and its closing brace is back at depth 0.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Any other starting token, such as a bare string or number, throws JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each member starts unset. A key that never appears leaves its Option at the default, and
        // the constructor keeps it that way.
        Client.Option<bool?> openRegistrations = default;
        Client.Option<List<string>> protocols = default;
        Client.Option<NodeInfoServices> services = default;
        Client.Option<NodeInfoSoftware> software = default;
        Client.Option<NodeInfoUsage> usage = default;
        Client.Option<string> version = default;

        // Tokens inside unknown or nested values are also visited here, but the depth checks below
        // keep them from ending the loop or being taken as keys.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // When the input starts with an array, its elements are objects one level deeper, so
            // their keys fail the depth test below. The loop just runs to the matching closing
            // bracket and returns an instance with nothing set.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only keys that are direct children of the starting token count. With currentDepth 0,
            // a key at depth 1 passes because 0 == 1 - 1, while a key inside services at depth 2
            // does not.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the key to its value, so each case below starts on the value's first
                // token.
                utf8JsonReader.Read();

                // Key matching is exact and case-sensitive. A repeated key overwrites the earlier
                // value, and unrecognized keys fall to default and are passed over token by token.
                switch (propertyName)
                {
                    case "open_registrations":
                        // JSON null is kept as a set Option holding null so the check after the
                        // loop can reject it. Any other non-boolean token makes GetBoolean throw
                        // InvalidOperationException.
                        openRegistrations = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "protocols":
                        // Deserialize consumes the whole array or object and leaves the reader on
                        // its last token, so the next Read continues after it. A JSON null here
                        // gives a null value.
                        protocols = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "services":
                        services = new Client.Option<NodeInfoServices>(JsonSerializer.Deserialize<NodeInfoServices>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "software":
                        software = new Client.Option<NodeInfoSoftware>(JsonSerializer.Deserialize<NodeInfoSoftware>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "usage":
                        usage = new Client.Option<NodeInfoUsage>(JsonSerializer.Deserialize<NodeInfoUsage>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "version":
                        // GetString returns null for a JSON null token and throws
                        // InvalidOperationException for numbers, booleans, objects or arrays. The
                        // null-forgiving operator does not change a null result.
                        version = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        // These checks separate an absent key, which is allowed and leaves the member unset, from
        // a key given as JSON null, which throws ArgumentNullException naming the parameter. For
        // example, {"version": null} throws here, while {} yields an instance with every member
        // unset.
        if (openRegistrations.IsSet && openRegistrations.Value == null)
            throw new ArgumentNullException(nameof(openRegistrations), "Property is not nullable for class NodeInfo.");

        if (protocols.IsSet && protocols.Value == null)
            throw new ArgumentNullException(nameof(protocols), "Property is not nullable for class NodeInfo.");

        if (services.IsSet && services.Value == null)
            throw new ArgumentNullException(nameof(services), "Property is not nullable for class NodeInfo.");

        if (software.IsSet && software.Value == null)
            throw new ArgumentNullException(nameof(software), "Property is not nullable for class NodeInfo.");

        if (usage.IsSet && usage.Value == null)
            throw new ArgumentNullException(nameof(usage), "Property is not nullable for class NodeInfo.");

        if (version.IsSet && version.Value == null)
            throw new ArgumentNullException(nameof(version), "Property is not nullable for class NodeInfo.");

        // Passing the Options rather than plain values keeps the unset state of missing keys in
        // the new instance.
        return new NodeInfo(openRegistrations, protocols, services, software, usage, version);
    }

    /// <summary>
    /// Serializes a <see cref="NodeInfo" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfo"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, NodeInfo nodeInfo, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write supplies the braces. WriteProperties writes only name-value pairs and can be
        // called on its own inside an object already opened on the writer.
        writer.WriteStartObject();

        WriteProperties(writer, nodeInfo, jsonSerializerOptions);
        // Closes the object opened above once the properties are written. If WriteProperties
        // throws, this line is not reached.
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="NodeInfo" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfo"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, NodeInfo nodeInfo, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks for reference members run before any property is written, so a
        // set-but-null member throws before the writer receives part of the property list.
        if (nodeInfo.ProtocolsOption.IsSet && nodeInfo.Protocols == null)
            throw new ArgumentNullException(nameof(nodeInfo.Protocols), "Property is required for class NodeInfo.");

        if (nodeInfo.ServicesOption.IsSet && nodeInfo.Services == null)
            throw new ArgumentNullException(nameof(nodeInfo.Services), "Property is required for class NodeInfo.");

        if (nodeInfo.SoftwareOption.IsSet && nodeInfo.Software == null)
            throw new ArgumentNullException(nameof(nodeInfo.Software), "Property is required for class NodeInfo.");

        if (nodeInfo.UsageOption.IsSet && nodeInfo.Usage == null)
            throw new ArgumentNullException(nameof(nodeInfo.Usage), "Property is required for class NodeInfo.");

        if (nodeInfo.VersionOption.IsSet && nodeInfo.Version == null)
            throw new ArgumentNullException(nameof(nodeInfo.Version), "Property is required for class NodeInfo.");

        // The set value is unwrapped with Nullable<bool>.Value and written as a JSON true or
        // false.
        if (nodeInfo.OpenRegistrationsOption.IsSet)
            writer.WriteBoolean("open_registrations", nodeInfo.OpenRegistrationsOption.Value!.Value);

        // Unset members are left out entirely rather than written as JSON null.
        if (nodeInfo.ProtocolsOption.IsSet)
        {
            writer.WritePropertyName("protocols");
            // Nested values go through JsonSerializer with the same options, so whatever
            // converters those options carry for the list and nested model types apply here.
            JsonSerializer.Serialize(writer, nodeInfo.Protocols, jsonSerializerOptions);
        }

        if (nodeInfo.ServicesOption.IsSet)
        {
            writer.WritePropertyName("services");
            JsonSerializer.Serialize(writer, nodeInfo.Services, jsonSerializerOptions);
        }

        if (nodeInfo.SoftwareOption.IsSet)
        {
            writer.WritePropertyName("software");
            JsonSerializer.Serialize(writer, nodeInfo.Software, jsonSerializerOptions);
        }

        if (nodeInfo.UsageOption.IsSet)
        {
            writer.WritePropertyName("usage");
            JsonSerializer.Serialize(writer, nodeInfo.Usage, jsonSerializerOptions);
        }

        // Version is written as a JSON string. The null check above ensures a set Version is not
        // null at this point.
        if (nodeInfo.VersionOption.IsSet)
            writer.WriteString("version", nodeInfo.Version);
    }
}
