/*
 * Models a set of interface-wide settings, two string lists and one string, and converts it to and
 * from JSON with snake_case keys. Each public property reads and writes through a companion
 * Option, so the converter can tell a field that was never supplied from one that was. Read walks
 * the object's top-level keys into local options, rejects explicit nulls, then builds the instance
 * through the constructor. Write emits only the fields whose options are set, after refusing any
 * set option that holds null.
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
/// GeneralUISettings contains global ui settings exposed by API
/// </summary>
public partial class GeneralUISettings : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GeneralUISettings" /> class.
    /// </summary>
    /// <param name="allowedReactions">allowedReactions</param>
    /// <param name="customEmojis">customEmojis</param>
    /// <param name="defaultTheme">defaultTheme</param>
    [JsonConstructor]
    public GeneralUISettings(Client.Option<List<string>> allowedReactions = default, Client.Option<List<string>> customEmojis = default, Client.Option<string> defaultTheme = default)
    {
        // The options are stored as given, and an option left at its default is later skipped by
        // WriteProperties. Assigning through a public property instead wraps the new value in a
        // fresh option.
        AllowedReactionsOption = allowedReactions;
        CustomEmojisOption = customEmojis;
        DefaultThemeOption = defaultTheme;
    }

    /// <summary>
    /// Used to track the state of AllowedReactions
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> AllowedReactionsOption { get; private set; }

    /// <summary>
    /// Gets or Sets AllowedReactions
    /// </summary>
    [JsonPropertyName("allowed_reactions")]
    public List<string> AllowedReactions { get { return this.AllowedReactionsOption; } set { this.AllowedReactionsOption = new(value); } }

    /// <summary>
    /// Used to track the state of CustomEmojis
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> CustomEmojisOption { get; private set; }

    /// <summary>
    /// Gets or Sets CustomEmojis
    /// </summary>
    [JsonPropertyName("custom_emojis")]
    public List<string> CustomEmojis { get { return this.CustomEmojisOption; } set { this.CustomEmojisOption = new(value); } }

    /// <summary>
    /// Used to track the state of DefaultTheme
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DefaultThemeOption { get; private set; }

    /// <summary>
    /// Gets or Sets DefaultTheme
    /// </summary>
    [JsonPropertyName("default_theme")]
    public string DefaultTheme { get { return this.DefaultThemeOption; } set { this.DefaultThemeOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class GeneralUISettings {\n");
        // List<T> does not override ToString, so each list prints as its type name rather than its
        // items; a null value appends nothing after the label.
        sb.Append("  AllowedReactions: ").Append(AllowedReactions).Append("\n");
        sb.Append("  CustomEmojis: ").Append(CustomEmojis).Append("\n");
        sb.Append("  DefaultTheme: ").Append(DefaultTheme).Append("\n");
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
        // No rule is checked, so the sequence is always empty and validation through
        // IValidatableObject never reports an error for this class.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="GeneralUISettings" />
/// </summary>
public class GeneralUISettingsJsonConverter : JsonConverter<GeneralUISettings>
{
    /// <summary>
    /// Deserializes json to <see cref="GeneralUISettings" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GeneralUISettings Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token. The loop stops at the closing token at this same depth and
        // matches only keys exactly one level deeper, so keys inside nested values are ignored.
        // Example: for {"x":{"default_theme":"a"}} read at depth 0, the inner key sits at depth 2
        // and is skipped.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Any other starting token, such as a bare string or number, fails with JsonException
        // before anything else is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // Remembered so the loop knows which closing token ends this value. A property name never
        // sits directly inside an array, so input that starts as an array yields an instance with
        // no field assigned.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<List<string>> allowedReactions = default;
        Client.Option<List<string>> customEmojis = default;
        Client.Option<string> defaultTheme = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // A key at this object's own level is followed by one Read, so the reader sits on the
            // key's value before the switch runs.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "allowed_reactions":
                        // The serializer consumes the whole array and leaves the reader on its
                        // closing bracket, so the loop's next Read moves on to the following key.
                        // A JSON null becomes an option holding null, which the checks after the
                        // loop reject.
                        allowedReactions = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "custom_emojis":
                        customEmojis = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "default_theme":
                        // GetString returns null for a JSON null, which the check after the loop
                        // rejects. A number or other non-string token makes GetString throw
                        // InvalidOperationException; the ! operator has no runtime effect.
                        defaultTheme = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown keys are ignored. If such a key's value is an object or array, the
                    // loop steps through its tokens, but the depth check keeps its inner keys from
                    // matching.
                    default:
                        break;
                }
            }
        }

        // A key present with an explicit null fails here with ArgumentNullException rather than
        // JsonException.
        if (allowedReactions.IsSet && allowedReactions.Value == null)
            throw new ArgumentNullException(nameof(allowedReactions), "Property is not nullable for class GeneralUISettings.");

        if (customEmojis.IsSet && customEmojis.Value == null)
            throw new ArgumentNullException(nameof(customEmojis), "Property is not nullable for class GeneralUISettings.");

        if (defaultTheme.IsSet && defaultTheme.Value == null)
            throw new ArgumentNullException(nameof(defaultTheme), "Property is not nullable for class GeneralUISettings.");

        // The options go to the constructor unchanged, so the instance keeps which fields came
        // from the JSON.
        return new GeneralUISettings(allowedReactions, customEmojis, defaultTheme);
    }

    /// <summary>
    /// Serializes a <see cref="GeneralUISettings" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="generalUISettings"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GeneralUISettings generalUISettings, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // WriteProperties writes no braces, so the members land between the braces opened and
        // closed here.
        WriteProperties(writer, generalUISettings, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GeneralUISettings" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="generalUISettings"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GeneralUISettings generalUISettings, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before the first key is written. A set option holding null fails
        // with ArgumentNullException, but the opening brace from Write is already in the output.
        if (generalUISettings.AllowedReactionsOption.IsSet && generalUISettings.AllowedReactions == null)
            throw new ArgumentNullException(nameof(generalUISettings.AllowedReactions), "Property is required for class GeneralUISettings.");

        if (generalUISettings.CustomEmojisOption.IsSet && generalUISettings.CustomEmojis == null)
            throw new ArgumentNullException(nameof(generalUISettings.CustomEmojis), "Property is required for class GeneralUISettings.");

        if (generalUISettings.DefaultThemeOption.IsSet && generalUISettings.DefaultTheme == null)
            throw new ArgumentNullException(nameof(generalUISettings.DefaultTheme), "Property is required for class GeneralUISettings.");

        // Unset fields are left out rather than written as null, so reading the output back leaves
        // them unassigned again.
        if (generalUISettings.AllowedReactionsOption.IsSet)
        {
            writer.WritePropertyName("allowed_reactions");
            JsonSerializer.Serialize(writer, generalUISettings.AllowedReactions, jsonSerializerOptions);
        }

        if (generalUISettings.CustomEmojisOption.IsSet)
        {
            writer.WritePropertyName("custom_emojis");
            JsonSerializer.Serialize(writer, generalUISettings.CustomEmojis, jsonSerializerOptions);
        }

        // The theme goes through WriteString, while the lists go through JsonSerializer so the
        // given options apply to each element.
        if (generalUISettings.DefaultThemeOption.IsSet)
            writer.WriteString("default_theme", generalUISettings.DefaultTheme);
    }
}
