/*
 * Models the software block of the server metadata as four optional strings and converts it to and
 * from JSON. Each string is held in a Client.Option, so a missing key and a supplied value stay
 * distinguishable through construction and writing. NodeInfoSoftwareJsonConverter.Read walks only
 * the object's own top-level keys and records homepage, name, repository and version as they
 * appear. It then rejects any that came as JSON null and builds the instance through the
 * constructor. Write wraps WriteProperties in braces, and WriteProperties checks every set member
 * for null before writing the set ones in a fixed order.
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
/// NodeInfoSoftware contains metadata about server software in use
/// </summary>
public partial class NodeInfoSoftware : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NodeInfoSoftware" /> class.
    /// </summary>
    /// <param name="homepage">homepage</param>
    /// <param name="name">name</param>
    /// <param name="repository">repository</param>
    /// <param name="version">version</param>
    [JsonConstructor]
    public NodeInfoSoftware(Client.Option<string> homepage = default, Client.Option<string> name = default, Client.Option<string> repository = default, Client.Option<string> version = default)
    {
        // Each Option is stored as given. Members passed as default stay unset and are omitted
        // when written.
        HomepageOption = homepage;
        NameOption = name;
        RepositoryOption = repository;
        VersionOption = version;
    }

    /// <summary>
    /// Used to track the state of Homepage
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> HomepageOption { get; private set; }

    /// <summary>
    /// Gets or Sets Homepage
    /// </summary>
    [JsonPropertyName("homepage")]
    public string Homepage { get { return this.HomepageOption; } set { this.HomepageOption = new(value); } }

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
    /// Used to track the state of Repository
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RepositoryOption { get; private set; }

    /// <summary>
    /// Gets or Sets Repository
    /// </summary>
    [JsonPropertyName("repository")]
    public string Repository { get { return this.RepositoryOption; } set { this.RepositoryOption = new(value); } }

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
        // Strings are appended directly and null members leave only the label, so a missing Name
        // shows as a bare "Name:" line.
        StringBuilder sb = new StringBuilder();
        sb.Append("class NodeInfoSoftware {\n");
        sb.Append("  Homepage: ").Append(Homepage).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Repository: ").Append(Repository).Append("\n");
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
        // Validation has no rules here and always yields an empty sequence.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="NodeInfoSoftware" />
/// </summary>
public class NodeInfoSoftwareJsonConverter : JsonConverter<NodeInfoSoftware>
{
    /// <summary>
    /// Deserializes json to <see cref="NodeInfoSoftware" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override NodeInfoSoftware Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Recording the starting depth lets the loop recognize this object's closing token and
        // pick out only its own keys. When this object is the software value inside a NodeInfo
        // document, its opening brace is at depth 1 and its keys at depth 2.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Anything but an object or array start, for example a string in place of the software
        // object, throws JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each stays unset until its key is seen, so missing keys leave the default Option.
        Client.Option<string> homepage = default;
        Client.Option<string> name = default;
        Client.Option<string> repository = default;
        Client.Option<string> version = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // An array start is accepted, but keys inside its elements are too deep to match, so
            // the result has every member unset.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Keys of nested values fail this depth test. An unknown key holding an object with
            // its own "name" therefore cannot overwrite the name member.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Steps onto the value token that the case below reads.
                utf8JsonReader.Read();

                // Unknown keys are ignored, and a key that appears twice keeps its last value.
                switch (propertyName)
                {
                    case "homepage":
                        // GetString gives null for a JSON null, which the checks after the loop
                        // reject. It throws InvalidOperationException for non-string tokens such
                        // as a number or an object.
                        homepage = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "repository":
                        repository = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "version":
                        version = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    default:
                        break;
                }
            }
        }

        // A key present with a null value throws ArgumentNullException, while a missing key is
        // accepted. {"name": null} fails here, but {} gives an instance with all four members
        // unset.
        if (homepage.IsSet && homepage.Value == null)
            throw new ArgumentNullException(nameof(homepage), "Property is not nullable for class NodeInfoSoftware.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class NodeInfoSoftware.");

        if (repository.IsSet && repository.Value == null)
            throw new ArgumentNullException(nameof(repository), "Property is not nullable for class NodeInfoSoftware.");

        if (version.IsSet && version.Value == null)
            throw new ArgumentNullException(nameof(version), "Property is not nullable for class NodeInfoSoftware.");

        // The Options go to the constructor unchanged, which keeps missing keys unset.
        return new NodeInfoSoftware(homepage, name, repository, version);
    }

    /// <summary>
    /// Serializes a <see cref="NodeInfoSoftware" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfoSoftware"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, NodeInfoSoftware nodeInfoSoftware, JsonSerializerOptions jsonSerializerOptions)
    {
        // The braces are written here, and WriteProperties emits only the name-value pairs between
        // them.
        writer.WriteStartObject();

        WriteProperties(writer, nodeInfoSoftware, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="NodeInfoSoftware" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfoSoftware"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, NodeInfoSoftware nodeInfoSoftware, JsonSerializerOptions jsonSerializerOptions)
    {
        // Every null check runs before the first WriteString, so a set member holding null throws
        // before any of this object's properties are written.
        if (nodeInfoSoftware.HomepageOption.IsSet && nodeInfoSoftware.Homepage == null)
            throw new ArgumentNullException(nameof(nodeInfoSoftware.Homepage), "Property is required for class NodeInfoSoftware.");

        if (nodeInfoSoftware.NameOption.IsSet && nodeInfoSoftware.Name == null)
            throw new ArgumentNullException(nameof(nodeInfoSoftware.Name), "Property is required for class NodeInfoSoftware.");

        if (nodeInfoSoftware.RepositoryOption.IsSet && nodeInfoSoftware.Repository == null)
            throw new ArgumentNullException(nameof(nodeInfoSoftware.Repository), "Property is required for class NodeInfoSoftware.");

        if (nodeInfoSoftware.VersionOption.IsSet && nodeInfoSoftware.Version == null)
            throw new ArgumentNullException(nameof(nodeInfoSoftware.Version), "Property is required for class NodeInfoSoftware.");

        // Members are written in a fixed order: homepage, name, repository, then version. Unset
        // ones are omitted instead of being written as JSON null.
        if (nodeInfoSoftware.HomepageOption.IsSet)
            writer.WriteString("homepage", nodeInfoSoftware.Homepage);

        if (nodeInfoSoftware.NameOption.IsSet)
            writer.WriteString("name", nodeInfoSoftware.Name);

        if (nodeInfoSoftware.RepositoryOption.IsSet)
            writer.WriteString("repository", nodeInfoSoftware.Repository);

        if (nodeInfoSoftware.VersionOption.IsSet)
            writer.WriteString("version", nodeInfoSoftware.Version);
    }
}
