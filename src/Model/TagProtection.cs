/*
 * Holds a tag-protection record and its System.Text.Json converter. Each of the six values is kept
 * in a Client.Option wrapper, so the code tracks whether a value was supplied separately from the
 * value itself. Read walks the JSON one level below its starting token and fills Option locals by
 * JSON name. It rejects explicit nulls, then hands the Options to the constructor. Write opens an
 * object and calls WriteProperties, which emits only the Options that are set, so an unset
 * property is left out of the JSON instead of being written as null. The two static date formats
 * are shared process-wide and affect writing only.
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
/// TagProtection represents a tag protection
/// </summary>
public partial class TagProtection : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TagProtection" /> class.
    /// </summary>
    /// <param name="id">id</param>
    /// <param name="namePattern">namePattern</param>
    /// <param name="whitelistTeams">whitelistTeams</param>
    /// <param name="whitelistUsernames">whitelistUsernames</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="updatedAt">updatedAt</param>
    [JsonConstructor]
    public TagProtection(Client.Option<long?> id = default, Client.Option<string> namePattern = default, Client.Option<List<string>> whitelistTeams = default, Client.Option<List<string>> whitelistUsernames = default, Client.Option<DateTime?> createdAt = default, Client.Option<DateTime?> updatedAt = default)
    {
        // The constructor stores the Options exactly as given and checks nothing, so a null inside
        // a set Option is caught only later by the converter.
        IdOption = id;
        NamePatternOption = namePattern;
        WhitelistTeamsOption = whitelistTeams;
        WhitelistUsernamesOption = whitelistUsernames;
        CreatedAtOption = createdAt;
        UpdatedAtOption = updatedAt;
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
    /// Used to track the state of NamePattern
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> NamePatternOption { get; private set; }

    /// <summary>
    /// Gets or Sets NamePattern
    /// </summary>
    [JsonPropertyName("name_pattern")]
    public string NamePattern { get { return this.NamePatternOption; } set { this.NamePatternOption = new(value); } }

    /// <summary>
    /// Used to track the state of WhitelistTeams
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> WhitelistTeamsOption { get; private set; }

    /// <summary>
    /// Gets or Sets WhitelistTeams
    /// </summary>
    [JsonPropertyName("whitelist_teams")]
    public List<string> WhitelistTeams { get { return this.WhitelistTeamsOption; } set { this.WhitelistTeamsOption = new(value); } }

    /// <summary>
    /// Used to track the state of WhitelistUsernames
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> WhitelistUsernamesOption { get; private set; }

    /// <summary>
    /// Gets or Sets WhitelistUsernames
    /// </summary>
    [JsonPropertyName("whitelist_usernames")]
    public List<string> WhitelistUsernames { get { return this.WhitelistUsernamesOption; } set { this.WhitelistUsernamesOption = new(value); } }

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
    /// Used to track the state of UpdatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> UpdatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets UpdatedAt
    /// </summary>
    [JsonPropertyName("updated_at")]
    public DateTime? UpdatedAt { get { return this.UpdatedAtOption; } set { this.UpdatedAtOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Null values leave nothing after their label, since StringBuilder.Append ignores null.
        // The two lists go through object.ToString, which for List<string> prints the type name
        // rather than the items.
        StringBuilder sb = new StringBuilder();
        sb.Append("class TagProtection {\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  NamePattern: ").Append(NamePattern).Append("\n");
        sb.Append("  WhitelistTeams: ").Append(WhitelistTeams).Append("\n");
        sb.Append("  WhitelistUsernames: ").Append(WhitelistUsernames).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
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
        // This method yields no results, so DataAnnotations validation reports no errors from this
        // type.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="TagProtection" />
/// </summary>
public class TagProtectionJsonConverter : JsonConverter<TagProtection>
{
    /// <summary>
    /// The format to use to serialize CreatedAt
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// The format to use to serialize UpdatedAt
    /// </summary>
    public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="TagProtection" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override TagProtection Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the starting token marks its level. The matching end token closes the loop
        // at this same depth, and only property names exactly one level deeper are read. For
        // example, with a top-level object at depth 0, its own keys sit at depth 1, while keys of
        // nested objects sit at depth 2 or more and are ignored.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // A scalar or null token in place of an object or array throws JsonException before
        // anything is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> id = default;
        Client.Option<string> namePattern = default;
        Client.Option<List<string>> whitelistTeams = default;
        Client.Option<List<string>> whitelistUsernames = default;
        Client.Option<DateTime?> createdAt = default;
        Client.Option<DateTime?> updatedAt = default;

        // With array input, the tokens directly inside the array are elements, never property
        // names, so nothing matches and every Option stays at its default.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // This step moves onto the value token. For the list and date cases,
                // JsonSerializer.Deserialize then consumes that whole value, so the outer loop
                // resumes after it. An unknown key's object or array value is instead stepped
                // through token by token, and its keys are too deep to match.
                utf8JsonReader.Read();

                // Each case overwrites its local, so if a key appears twice the last value wins.
                switch (propertyName)
                {
                    case "id":
                        // A JSON null becomes a set Option holding null, which the check below
                        // then rejects. A string or a non-integer number makes GetInt64 throw.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name_pattern":
                        // GetString returns null for a JSON null, and the null-forgiving operator
                        // does not stop that null being stored; the check further down rejects it.
                        // A number or boolean token makes GetString throw.
                        namePattern = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "whitelist_teams":
                        // A JSON null here deserializes to a null list, which is stored as set and
                        // rejected below.
                        whitelistTeams = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "whitelist_usernames":
                        whitelistUsernames = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "created_at":
                        // The Null test is needed because DateTime itself cannot hold null.
                        // Parsing uses the caller's serializer options, not CreatedAtFormat, so
                        // the read and write formats are independent.
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "updated_at":
                        updatedAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object has been consumed. A null in any one
        // property therefore fails the entire read with ArgumentNullException rather than
        // JsonException, and no partial instance is returned.
        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class TagProtection.");

        if (namePattern.IsSet && namePattern.Value == null)
            throw new ArgumentNullException(nameof(namePattern), "Property is not nullable for class TagProtection.");

        if (whitelistTeams.IsSet && whitelistTeams.Value == null)
            throw new ArgumentNullException(nameof(whitelistTeams), "Property is not nullable for class TagProtection.");

        if (whitelistUsernames.IsSet && whitelistUsernames.Value == null)
            throw new ArgumentNullException(nameof(whitelistUsernames), "Property is not nullable for class TagProtection.");

        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class TagProtection.");

        if (updatedAt.IsSet && updatedAt.Value == null)
            throw new ArgumentNullException(nameof(updatedAt), "Property is not nullable for class TagProtection.");

        // Keys that never appeared are passed on as default Options, which keeps the instance able
        // to tell "absent" from "present".
        return new TagProtection(id, namePattern, whitelistTeams, whitelistUsernames, createdAt, updatedAt);
    }

    /// <summary>
    /// Serializes a <see cref="TagProtection" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="tagProtection"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, TagProtection tagProtection, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties is split out and public so the same members can be written into an
        // object opened by other code.
        writer.WriteStartObject();

        WriteProperties(writer, tagProtection, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="TagProtection" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="tagProtection"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, TagProtection tagProtection, JsonSerializerOptions jsonSerializerOptions)
    {
        // Only the three reference-typed members are checked here, and all three checks run before
        // this method writes any property. Id, CreatedAt and UpdatedAt are not checked: if one is
        // set but null, its .Value call below throws InvalidOperationException partway through the
        // object.
        if (tagProtection.NamePatternOption.IsSet && tagProtection.NamePattern == null)
            throw new ArgumentNullException(nameof(tagProtection.NamePattern), "Property is required for class TagProtection.");

        if (tagProtection.WhitelistTeamsOption.IsSet && tagProtection.WhitelistTeams == null)
            throw new ArgumentNullException(nameof(tagProtection.WhitelistTeams), "Property is required for class TagProtection.");

        if (tagProtection.WhitelistUsernamesOption.IsSet && tagProtection.WhitelistUsernames == null)
            throw new ArgumentNullException(nameof(tagProtection.WhitelistUsernames), "Property is required for class TagProtection.");

        // The Option's nullable long is unwrapped with .Value and written as a JSON number.
        if (tagProtection.IdOption.IsSet)
            writer.WriteNumber("id", tagProtection.IdOption.Value!.Value);

        if (tagProtection.NamePatternOption.IsSet)
            writer.WriteString("name_pattern", tagProtection.NamePattern);

        // The lists are written through JsonSerializer with the caller's options, so any list
        // converters or naming policies in those options apply.
        if (tagProtection.WhitelistTeamsOption.IsSet)
        {
            writer.WritePropertyName("whitelist_teams");
            JsonSerializer.Serialize(writer, tagProtection.WhitelistTeams, jsonSerializerOptions);
        }

        if (tagProtection.WhitelistUsernamesOption.IsSet)
        {
            writer.WritePropertyName("whitelist_usernames");
            JsonSerializer.Serialize(writer, tagProtection.WhitelistUsernames, jsonSerializerOptions);
        }

        // The date is formatted with the invariant culture and always has seven fractional-second
        // digits. K appends "Z" for a UTC value, the offset for a local value, and nothing for an
        // unspecified kind; for example, a UTC value 1.5 seconds past the minute ends in
        // ":01.5000000Z". Since CreatedAtFormat is static, changing it alters output for every
        // instance of this converter.
        if (tagProtection.CreatedAtOption.IsSet)
            writer.WriteString("created_at", tagProtection.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        // This follows the same rules as created_at, using UpdatedAtFormat, which can be changed
        // independently.
        if (tagProtection.UpdatedAtOption.IsSet)
            writer.WriteString("updated_at", tagProtection.UpdatedAtOption.Value!.Value.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));
    }
}
