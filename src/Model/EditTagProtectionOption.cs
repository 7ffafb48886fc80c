/*
 * Carries the optional fields of a tag-protection edit request and converts them to and from JSON
 * with a custom System.Text.Json converter. Each field is held in an Option wrapper so the model
 * can tell a field that was never assigned from one that was, and the converter writes only
 * assigned fields, leaving absent ones out of the payload. Reading collects each recognised
 * top-level property into a local Option, rejects any that arrived as JSON null, then builds the
 * model through its constructor. Writing runs the same null checks before emitting any property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model;

/// <summary>
/// EditTagProtectionOption options for editing a tag protection
/// </summary>
public class EditTagProtectionOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EditTagProtectionOption" /> class.
    /// </summary>
    [JsonConstructor]
    public EditTagProtectionOption(Option<string> namePattern = default, Option<List<string>> whitelistTeams = default, Option<List<string>> whitelistUsernames = default)
    {
        // The options are stored as given, so a default argument leaves the field unassigned and
        // the converter omits it on write.
        NamePatternOption = namePattern;
        WhitelistTeamsOption = whitelistTeams;
        WhitelistUsernamesOption = whitelistUsernames;
    }

    /// <summary>
    /// Used to track if the property is set (even to null)
    /// </summary>
    [JsonIgnore, EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string> NamePatternOption { get; private set; }
    /// <summary>
    /// Gets or Sets NamePattern
    /// </summary>
    [JsonPropertyName("name_pattern")]
    public string NamePattern
    {
        get { return this.NamePatternOption; }
        // Assigning through the property, even null, replaces the wrapper with a newly constructed
        // one. The converter then sees the field as assigned and, if the value is null, throws
        // rather than writing it.
        set { this.NamePatternOption = new(value); }
    }

    /// <summary>
    /// Used to track if the property is set (even to null)
    /// </summary>
    [JsonIgnore, EditorBrowsable(EditorBrowsableState.Never)]
    public Option<List<string>> WhitelistTeamsOption { get; private set; }
    /// <summary>
    /// Gets or Sets WhitelistTeams
    /// </summary>
    [JsonPropertyName("whitelist_teams")]
    public List<string> WhitelistTeams
    {
        get { return this.WhitelistTeamsOption; }
        set { this.WhitelistTeamsOption = new(value); }
    }

    /// <summary>
    /// Used to track if the property is set (even to null)
    /// </summary>
    [JsonIgnore, EditorBrowsable(EditorBrowsableState.Never)]
    public Option<List<string>> WhitelistUsernamesOption { get; private set; }
    /// <summary>
    /// Gets or Sets WhitelistUsernames
    /// </summary>
    [JsonPropertyName("whitelist_usernames")]
    public List<string> WhitelistUsernames
    {
        get { return this.WhitelistUsernamesOption; }
        set { this.WhitelistUsernamesOption = new(value); }
    }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class EditTagProtectionOption {\n");
        sb.Append("  NamePattern: ").Append(NamePattern).Append("\n");
        // Appending a List<string> uses its ToString, so the elements themselves do not appear in
        // this text.
        sb.Append("  WhitelistTeams: ").Append(WhitelistTeams).Append("\n");
        sb.Append("  WhitelistUsernames: ").Append(WhitelistUsernames).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }

    /// <summary>
    /// To validate all properties of the instance
    /// </summary>
    /// <param name="validationContext">Validation context</param>
    /// <returns>Validation Result</returns>
    IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        // No rules are checked here: validation always yields no results, so null values are
        // caught only by the converter.
        yield break;
    }
}
/// <summary>
/// A Json converter for type <see cref="EditTagProtectionOption" />
/// </summary>
public class EditTagProtectionOptionJsonConverter : JsonConverter<EditTagProtectionOption>
{
    /// <summary>
    /// Deserializes json to <see cref="EditTagProtectionOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    /// <exception cref="ArgumentNullException"></exception>
    public override EditTagProtectionOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is remembered so the loop can find its matching close and
        // read only properties directly inside this object.
        var startingDepth = utf8JsonReader.CurrentDepth;

        // The reader must be positioned on the token that opens the value; a scalar or a JSON null
        // here ends in JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Option<string> namePattern = default;
        Option<List<string>> whitelistTeams = default;
        Option<List<string>> whitelistUsernames = default;

        while (utf8JsonReader.Read())
        {
            // Stops at the closing brace at the starting depth; closing braces of nested objects
            // sit deeper and are passed over.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && startingDepth == utf8JsonReader.CurrentDepth)
                break;

            // For an array start the loop runs to the matching close bracket; property names
            // inside it sit at least two levels deeper, so none are picked up and every field
            // stays unassigned.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && startingDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names one level below the start belong to this object. For example, with the
            // object at depth 0, a name inside a nested value of an unknown property is at depth 2
            // and is ignored.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && startingDepth == utf8JsonReader.CurrentDepth - 1)
            {
                var propertyName = utf8JsonReader.GetString();
                // Moves from the property name onto its value so the cases below read it in place.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "name_pattern":
                        // GetString gives null for a JSON null, which the check after the loop
                        // turns into an exception; a number or other non-string token makes
                        // GetString throw InvalidOperationException.
                        namePattern = new Option<string>(utf8JsonReader.GetString());
                        break;
                    case "whitelist_teams":
                        // Deserialize consumes the whole array, leaving the reader on its closing
                        // bracket so the next Read moves to the following property.
                        whitelistTeams = new Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "whitelist_usernames":
                        whitelistUsernames = new Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unknown properties are skipped; if their value is an object or array, the
                    // loop walks its inner tokens and the depth check ignores them.
                    default:
                        break;
                }
            }
        }

        // An absent field is allowed, but one given as JSON null is rejected, e.g.
        // {"name_pattern": null} throws here.
        if (namePattern.IsSet && namePattern.Value == null)
            throw new ArgumentNullException(nameof(namePattern), "Property is not nullable for class EditTagProtectionOption.");

        if (whitelistTeams.IsSet && whitelistTeams.Value == null)
            throw new ArgumentNullException(nameof(whitelistTeams), "Property is not nullable for class EditTagProtectionOption.");

        if (whitelistUsernames.IsSet && whitelistUsernames.Value == null)
            throw new ArgumentNullException(nameof(whitelistUsernames), "Property is not nullable for class EditTagProtectionOption.");

        // Passing the Option values keeps track of which fields were present, so writing the
        // result back out emits the same set of keys.
        return new EditTagProtectionOption(namePattern, whitelistTeams, whitelistUsernames);
    }

    /// <summary>
    /// Serializes a <see cref="EditTagProtectionOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editTagProtectionOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, EditTagProtectionOption editTagProtectionOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // The body is split out so properties can also be written into an object opened elsewhere;
        // here the braces surround them.
        WriteProperties(writer, editTagProtectionOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="EditTagProtectionOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editTagProtectionOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public void WriteProperties(Utf8JsonWriter writer, EditTagProtectionOption editTagProtectionOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before any property is written, so a failure leaves only the opening
        // brace from Write on the writer.
        if (editTagProtectionOption.NamePatternOption.IsSet && editTagProtectionOption.NamePattern == null)
            throw new ArgumentNullException(nameof(editTagProtectionOption.NamePattern), "Property is required for class EditTagProtectionOption.");

        if (editTagProtectionOption.WhitelistTeamsOption.IsSet && editTagProtectionOption.WhitelistTeams == null)
            throw new ArgumentNullException(nameof(editTagProtectionOption.WhitelistTeams), "Property is required for class EditTagProtectionOption.");

        if (editTagProtectionOption.WhitelistUsernamesOption.IsSet && editTagProtectionOption.WhitelistUsernames == null)
            throw new ArgumentNullException(nameof(editTagProtectionOption.WhitelistUsernames), "Property is required for class EditTagProtectionOption.");

        // Unassigned fields are left out entirely rather than written as null, e.g. an instance
        // with only WhitelistTeams set produces {"whitelist_teams": [...]}.
        if (editTagProtectionOption.NamePatternOption.IsSet)
            writer.WriteString("name_pattern", editTagProtectionOption.NamePattern);

        if (editTagProtectionOption.WhitelistTeamsOption.IsSet)
        {
            writer.WritePropertyName("whitelist_teams");
            // The list goes through the serializer with the caller's options and is written as a
            // JSON array of strings.
            JsonSerializer.Serialize(writer, editTagProtectionOption.WhitelistTeams, jsonSerializerOptions);
        }
        if (editTagProtectionOption.WhitelistUsernamesOption.IsSet)
        {
            writer.WritePropertyName("whitelist_usernames");
            JsonSerializer.Serialize(writer, editTagProtectionOption.WhitelistUsernames, jsonSerializerOptions);
        }
    }
}
