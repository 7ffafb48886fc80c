/*
 * Defines the request body for creating a tag protection rule and converts it to and from JSON.
 * name_pattern is required, and the two whitelist lists are optional. Each optional list is held
 * in an Option whose IsSet tells an omitted property from one that was given. The converter's Read
 * gathers the three values from one object, requires name_pattern, rejects JSON nulls and calls
 * the constructor. Write and WriteProperties output name_pattern always and each list only when
 * its Option is set, with the lists serialized through the shared JsonSerializerOptions.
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
/// CreateTagProtectionOption options for creating a tag protection
/// </summary>
public partial class CreateTagProtectionOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateTagProtectionOption" /> class.
    /// </summary>
    /// <param name="namePattern">namePattern</param>
    /// <param name="whitelistTeams">whitelistTeams</param>
    /// <param name="whitelistUsernames">whitelistUsernames</param>
    [JsonConstructor]
    public CreateTagProtectionOption(string namePattern, Client.Option<List<string>> whitelistTeams = default, Client.Option<List<string>> whitelistUsernames = default)
    {
        // The list parameters default to unset Options, so a caller that passes only a pattern
        // produces JSON containing just name_pattern.
        NamePattern = namePattern;
        WhitelistTeamsOption = whitelistTeams;
        WhitelistUsernamesOption = whitelistUsernames;
    }

    /// <summary>
    /// Gets or Sets NamePattern
    /// </summary>
    [JsonPropertyName("name_pattern")]
    public string NamePattern { get; set; }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Builds a multi-line debugging dump, one line per property.
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateTagProtectionOption {\n");
        sb.Append("  NamePattern: ").Append(NamePattern).Append("\n");
        // StringBuilder.Append(object) uses List<string>.ToString, which gives the type name and
        // not the items.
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
    IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        // Yields nothing, so IValidatableObject-based validation of this type always succeeds.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateTagProtectionOption" />
/// </summary>
public class CreateTagProtectionOptionJsonConverter : JsonConverter<CreateTagProtectionOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateTagProtectionOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateTagProtectionOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Remembered so the loop stops at the end token that matches this opening token and not at
        // the end of a nested whitelist array.
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> namePattern = default;
        Client.Option<List<string>> whitelistTeams = default;
        Client.Option<List<string>> whitelistUsernames = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only direct members are handled. The strings inside a whitelist array are values,
            // not property names, and never reach this branch.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves onto the value. For the list cases this is the StartArray token that
                // JsonSerializer.Deserialize expects.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "name_pattern":
                        namePattern = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "whitelist_teams":
                        // Deserialize consumes the whole array and leaves the reader on its
                        // EndArray. The next Read in the while loop then moves past it. A JSON
                        // null here yields a null list that is still marked set.
                        whitelistTeams = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "whitelist_usernames":
                        whitelistUsernames = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        // A JSON object with no name_pattern key fails with ArgumentException, which is separate
        // from the ArgumentNullException thrown for an explicit null.
        if (!namePattern.IsSet)
            throw new ArgumentException("Property is required for class CreateTagProtectionOption.", nameof(namePattern));

        // After the check above, IsSet is known to be true here, so this test rejects only
        // "name_pattern": null.
        if (namePattern.IsSet && namePattern.Value == null)
            throw new ArgumentNullException(nameof(namePattern), "Property is not nullable for class CreateTagProtectionOption.");

        // For {"name_pattern":"v*","whitelist_teams":null}, the teams Option is set with a null
        // value, so reading throws here.
        if (whitelistTeams.IsSet && whitelistTeams.Value == null)
            throw new ArgumentNullException(nameof(whitelistTeams), "Property is not nullable for class CreateTagProtectionOption.");

        if (whitelistUsernames.IsSet && whitelistUsernames.Value == null)
            throw new ArgumentNullException(nameof(whitelistUsernames), "Property is not nullable for class CreateTagProtectionOption.");

        // The set or unset lists are passed through unchanged, so the instance keeps track of
        // which properties the JSON supplied.
        return new CreateTagProtectionOption(namePattern.Value!, whitelistTeams, whitelistUsernames);
    }

    /// <summary>
    /// Serializes a <see cref="CreateTagProtectionOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createTagProtectionOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateTagProtectionOption createTagProtectionOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createTagProtectionOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateTagProtectionOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createTagProtectionOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateTagProtectionOption createTagProtectionOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // name_pattern is checked without any Option because it is always written. A null pattern
        // therefore stops serialization.
        if (createTagProtectionOption.NamePattern == null)
            throw new ArgumentNullException(nameof(createTagProtectionOption.NamePattern), "Property is required for class CreateTagProtectionOption.");

        if (createTagProtectionOption.WhitelistTeamsOption.IsSet && createTagProtectionOption.WhitelistTeams == null)
            throw new ArgumentNullException(nameof(createTagProtectionOption.WhitelistTeams), "Property is required for class CreateTagProtectionOption.");

        if (createTagProtectionOption.WhitelistUsernamesOption.IsSet && createTagProtectionOption.WhitelistUsernames == null)
            throw new ArgumentNullException(nameof(createTagProtectionOption.WhitelistUsernames), "Property is required for class CreateTagProtectionOption.");

        // Always written first, then each list whose Option is set.
        writer.WriteString("name_pattern", createTagProtectionOption.NamePattern);

        if (createTagProtectionOption.WhitelistTeamsOption.IsSet)
        {
            // The property name is written separately because JsonSerializer.Serialize writes only
            // a value, an array here, at the writer's current position.
            writer.WritePropertyName("whitelist_teams");
            JsonSerializer.Serialize(writer, createTagProtectionOption.WhitelistTeams, jsonSerializerOptions);
        }

        if (createTagProtectionOption.WhitelistUsernamesOption.IsSet)
        {
            writer.WritePropertyName("whitelist_usernames");
            JsonSerializer.Serialize(writer, createTagProtectionOption.WhitelistUsernames, jsonSerializerOptions);
        }
    }
}
