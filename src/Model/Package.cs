/*
 * Package holds seven optional fields, each kept in a Client.Option wrapper so that a field never
 * supplied can be told apart from one that was supplied, and the public properties read and write
 * through those wrappers. PackageJsonConverter builds a Package from JSON in three steps: it scans
 * one object's top-level properties into local Options, rejects any that arrived as JSON null, and
 * passes them all to the constructor. On output, Write opens an object and delegates to
 * WriteProperties. WriteProperties first checks the reference-typed fields, then emits only the
 * fields whose Option is set. CreatedAt is read through the serializer's options but written with
 * the static CreatedAtFormat string.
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
/// Package represents a package
/// </summary>
public partial class Package : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Package" /> class.
    /// </summary>
    /// <param name="createdAt">createdAt</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="owner">owner</param>
    /// <param name="type">type</param>
    /// <param name="version">version</param>
    [JsonConstructor]
    public Package(Client.Option<DateTime?> createdAt = default, Client.Option<string> htmlUrl = default, Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<User> owner = default, Client.Option<string> type = default, Client.Option<string> version = default)
    {
        // Each Option is stored exactly as passed, with no checks. A parameter left at default
        // stays unset, so WriteProperties leaves that field out of the JSON.
        CreatedAtOption = createdAt;
        HtmlUrlOption = htmlUrl;
        IdOption = id;
        NameOption = name;
        OwnerOption = owner;
        TypeOption = type;
        VersionOption = version;
    }

    /// <summary>
    /// Used to track the state of CreatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets CreatedAt
    /// </summary>
    [JsonPropertyName("created_at")]
    public DateTime? CreatedAt { get { return this.CreatedAtOption; } set { this.CreatedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of HtmlUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> HtmlUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets HtmlUrl
    /// </summary>
    [JsonPropertyName("html_url")]
    public string HtmlUrl { get { return this.HtmlUrlOption; } set { this.HtmlUrlOption = new(value); } }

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
    public Client.Option<User> OwnerOption { get; private set; }

    /// <summary>
    /// Gets or Sets Owner
    /// </summary>
    [JsonPropertyName("owner")]
    public User Owner { get { return this.OwnerOption; } set { this.OwnerOption = new(value); } }

    /// <summary>
    /// Used to track the state of Type
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TypeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Type
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get { return this.TypeOption; } set { this.TypeOption = new(value); } }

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
        // Builds a multi-line dump with one labelled line per property. A null property appends
        // nothing after its label, and Owner contributes whatever its own ToString returns.
        StringBuilder sb = new StringBuilder();
        sb.Append("class Package {\n");
        // CreatedAt is boxed and formatted with the current culture, so this text can differ from
        // the invariant CreatedAtFormat output of the converter.
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Owner: ").Append(Owner).Append("\n");
        sb.Append("  Type: ").Append(Type).Append("\n");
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
        // No rules are checked here. The iterator yields no results, so validating a Package
        // always succeeds whichever fields are set or null.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="Package" />
/// </summary>
public class PackageJsonConverter : JsonConverter<Package>
{
    /// <summary>
    /// The format to use to serialize CreatedAt
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="Package" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Package Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // This is the depth of the token that opened this value. The loop compares against it to
        // find this value's own end token and its direct property names, ignoring anything nested
        // deeper.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Read must be entered positioned on an opening token. Any other token, such as a bare
        // string or number, raises JsonException before anything is consumed.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Every local starts as a default, unset Option and becomes set only when its JSON name is
        // found, so absent fields stay distinguishable from present ones.
        Client.Option<DateTime?> createdAt = default;
        Client.Option<string> htmlUrl = default;
        Client.Option<long?> id = default;
        Client.Option<string> name = default;
        Client.Option<User> owner = default;
        Client.Option<string> type = default;
        Client.Option<string> version = default;

        // Tokens are consumed one at a time. Objects or arrays inside unknown properties are
        // walked through token by token, because their tokens sit deeper and match none of the
        // tests below.
        while (utf8JsonReader.Read())
        {
            // An EndObject ends this value only at the starting depth. For example, with the
            // object opened at depth 0, an unknown property whose value is an object closes at
            // depth 1 and is passed over.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // When the value starts as an array, its direct children are values rather than
            // property names. Nothing then matches the property test, and the result has no fields
            // set.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names exactly one level below the opening token belong to this Package.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the name onto its value. For owner this leaves the reader on
                // StartObject, which is where JsonSerializer.Deserialize expects to begin.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "created_at":
                        // A JSON null is recorded as a set Option holding null, which the check
                        // after the loop turns into an exception. Any other token goes through the
                        // serializer's DateTime handling under the given options.
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "html_url":
                        // GetString returns null for a JSON null, and that null is caught after
                        // the loop. A number or other non-string token makes GetString throw
                        // InvalidOperationException.
                        htmlUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        // GetInt64 throws InvalidOperationException for a non-number token. It
                        // throws FormatException for a number that is not a whole value within
                        // long range, such as 1.5 or 9223372036854775808.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "owner":
                        // Nested deserialization leaves the reader on the owner object's last
                        // token, so the loop's next Read continues with the following property.
                        owner = new Client.Option<User>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "type":
                        type = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "version":
                        version = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown names are ignored, and their values are skipped by the loop's
                    // subsequent reads.
                    default:
                        break;
                }
            }
        }

        // Every field is non-nullable on input. A field that appeared as JSON null throws
        // ArgumentNullException naming the local variable, while an absent field passes because
        // its Option is unset.
        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class Package.");

        if (htmlUrl.IsSet && htmlUrl.Value == null)
            throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class Package.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Package.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class Package.");

        if (owner.IsSet && owner.Value == null)
            throw new ArgumentNullException(nameof(owner), "Property is not nullable for class Package.");

        if (type.IsSet && type.Value == null)
            throw new ArgumentNullException(nameof(type), "Property is not nullable for class Package.");

        if (version.IsSet && version.Value == null)
            throw new ArgumentNullException(nameof(version), "Property is not nullable for class Package.");

        // The Options, set or not, go straight to the constructor, so the Package records exactly
        // which fields the JSON contained.
        return new Package(createdAt, htmlUrl, id, name, owner, type, version);
    }

    /// <summary>
    /// Serializes a <see cref="Package" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="package"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Package package, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, package, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Package" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="package"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Package package, JsonSerializerOptions jsonSerializerOptions)
    {
        // All guards run before any property is written. A set-but-null reference field therefore
        // aborts the call before any pair is written, though Write has already emitted the opening
        // brace.
        if (package.HtmlUrlOption.IsSet && package.HtmlUrl == null)
            throw new ArgumentNullException(nameof(package.HtmlUrl), "Property is required for class Package.");

        if (package.NameOption.IsSet && package.Name == null)
            throw new ArgumentNullException(nameof(package.Name), "Property is required for class Package.");

        if (package.OwnerOption.IsSet && package.Owner == null)
            throw new ArgumentNullException(nameof(package.Owner), "Property is required for class Package.");

        if (package.TypeOption.IsSet && package.Type == null)
            throw new ArgumentNullException(nameof(package.Type), "Property is required for class Package.");

        if (package.VersionOption.IsSet && package.Version == null)
            throw new ArgumentNullException(nameof(package.Version), "Property is required for class Package.");

        // CreatedAt is written as a string using the static CreatedAtFormat and the invariant
        // culture. The format gives seven fraction digits, then K adds Z for a UTC value, an
        // offset such as +02:00 for a local one, or nothing for an unspecified one. Changing
        // CreatedAtFormat affects every PackageJsonConverter.
        if (package.CreatedAtOption.IsSet)
            writer.WriteString("created_at", package.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (package.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", package.HtmlUrl);

        if (package.IdOption.IsSet)
            writer.WriteNumber("id", package.IdOption.Value!.Value);

        if (package.NameOption.IsSet)
            writer.WriteString("name", package.Name);

        // The property name is written first, then the serializer produces the nested User object
        // with the same options.
        if (package.OwnerOption.IsSet)
        {
            writer.WritePropertyName("owner");
            JsonSerializer.Serialize(writer, package.Owner, jsonSerializerOptions);
        }

        if (package.TypeOption.IsSet)
            writer.WriteString("type", package.Type);

        if (package.VersionOption.IsSet)
            writer.WriteString("version", package.Version);
    }
}
