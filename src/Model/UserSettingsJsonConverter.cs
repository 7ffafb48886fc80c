/*
 * Converts UserSettings to and from JSON with System.Text.Json, mapping nine snake_case fields
 * such as "diff_view_style" and "hide_email" onto the model's Option-backed properties. Read walks
 * one object and captures each recognised field into a local Option. It rejects any field given as
 * JSON null, then hands all nine Options to the UserSettings constructor, so fields missing from
 * the input stay unset. Write wraps WriteProperties in an object; WriteProperties first checks
 * that set string fields are not null, then writes only the set fields, in a fixed order.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model;

/// <summary> 
/// A Json converter for type <see cref="UserSettings" /> 
/// </summary>
public class UserSettingsJsonConverter : JsonConverter<UserSettings>
{
    /// <summary>
    /// Deserializes json to <see cref="UserSettings" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override UserSettings Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth recorded before reading; both the end test and the field-depth test below measure
        // against it, so tokens inside nested values neither end the loop nor match a field name.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Accepts either the object's opening brace or a property name as the current token; any
        // other token, such as a bare string or array, throws JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.PropertyName)
            throw new JsonException();

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // These locals start as default Options and are replaced only when their field appears,
        // which lets the null checks after the loop tell a missing field from one given as null.
        Option<string?> description = default;
        Option<string?> diffViewStyle = default;
        Option<string?> fullName = default;
        Option<bool?> hideActivity = default;
        Option<bool?> hideEmail = default;
        Option<string?> language = default;
        Option<string?> location = default;
        Option<string?> theme = default;
        Option<string?> website = default;

        while (utf8JsonReader.Read())
        {
            // Stops at the EndObject whose depth equals the starting depth; when reading starts at
            // a StartObject at depth 0, that is the brace closing the top-level object.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.PropertyName && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Field names of this object sit one level deeper than the start; with StartObject at
            // depth 0, "theme" is at depth 1 and matches.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Advances from the name to its value token, which each case below reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "description":
                        // GetString returns null for a JSON null, giving a set Option with a null
                        // value that the checks after the loop reject; a number or other
                        // non-string token makes GetString throw InvalidOperationException.
                        description = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "diff_view_style":
                        diffViewStyle = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "full_name":
                        fullName = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "hide_activity":
                        // Null is mapped by hand because GetBoolean accepts only true and false
                        // tokens.
                        hideActivity = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "hide_email":
                        hideEmail = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "language":
                        language = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "location":
                        location = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "theme":
                        theme = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "website":
                        website = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    // Unrecognised names are ignored; if their value is an object or array, the
                    // loop steps through its tokens without matching any, since its inner names
                    // are deeper than this object's field names.
                    default:
                        break;
                }
            }
        }

        // Each field that is present must carry a value: {"description":null} throws here, while
        // leaving out "description" leaves it unset and passes.
        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class UserSettings.");

        if (diffViewStyle.IsSet && diffViewStyle.Value == null)
            throw new ArgumentNullException(nameof(diffViewStyle), "Property is not nullable for class UserSettings.");

        if (fullName.IsSet && fullName.Value == null)
            throw new ArgumentNullException(nameof(fullName), "Property is not nullable for class UserSettings.");

        // The boolean fields follow the same rule, so a JSON null for hide_activity throws rather
        // than becoming an unset value.
        if (hideActivity.IsSet && hideActivity.Value == null)
            throw new ArgumentNullException(nameof(hideActivity), "Property is not nullable for class UserSettings.");

        if (hideEmail.IsSet && hideEmail.Value == null)
            throw new ArgumentNullException(nameof(hideEmail), "Property is not nullable for class UserSettings.");

        if (language.IsSet && language.Value == null)
            throw new ArgumentNullException(nameof(language), "Property is not nullable for class UserSettings.");

        if (location.IsSet && location.Value == null)
            throw new ArgumentNullException(nameof(location), "Property is not nullable for class UserSettings.");

        if (theme.IsSet && theme.Value == null)
            throw new ArgumentNullException(nameof(theme), "Property is not nullable for class UserSettings.");

        if (website.IsSet && website.Value == null)
            throw new ArgumentNullException(nameof(website), "Property is not nullable for class UserSettings.");

        // The constructor takes the Options themselves, so each field keeps whether it was present
        // in the input.
        return new UserSettings(description, diffViewStyle, fullName, hideActivity, hideEmail, language, location, theme, website);
    }

    /// <summary>
    /// Serializes a <see cref="UserSettings" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="userSettings"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, UserSettings userSettings, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // WriteProperties is public and writes no braces, so a caller can also use it to add these
        // fields inside an object it has already started.
        WriteProperties(writer, userSettings, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="UserSettings" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="userSettings"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public void WriteProperties(Utf8JsonWriter writer, UserSettings userSettings, JsonSerializerOptions jsonSerializerOptions)
    {
        // Every string check runs before anything is written, so a string field set to null throws
        // before any field of this object reaches the writer.
        if (userSettings.DescriptionOption.IsSet && userSettings.Description == null)
            throw new ArgumentNullException(nameof(userSettings.Description), "Property is required for class UserSettings.");

        if (userSettings.DiffViewStyleOption.IsSet && userSettings.DiffViewStyle == null)
            throw new ArgumentNullException(nameof(userSettings.DiffViewStyle), "Property is required for class UserSettings.");

        if (userSettings.FullNameOption.IsSet && userSettings.FullName == null)
            throw new ArgumentNullException(nameof(userSettings.FullName), "Property is required for class UserSettings.");

        if (userSettings.LanguageOption.IsSet && userSettings.Language == null)
            throw new ArgumentNullException(nameof(userSettings.Language), "Property is required for class UserSettings.");

        if (userSettings.LocationOption.IsSet && userSettings.Location == null)
            throw new ArgumentNullException(nameof(userSettings.Location), "Property is required for class UserSettings.");

        if (userSettings.ThemeOption.IsSet && userSettings.Theme == null)
            throw new ArgumentNullException(nameof(userSettings.Theme), "Property is required for class UserSettings.");

        if (userSettings.WebsiteOption.IsSet && userSettings.Website == null)
            throw new ArgumentNullException(nameof(userSettings.Website), "Property is required for class UserSettings.");

        // Fields whose Option is not set are left out of the output entirely.
        if (userSettings.DescriptionOption.IsSet)
            writer.WriteString("description", userSettings.Description);

        if (userSettings.DiffViewStyleOption.IsSet)
            writer.WriteString("diff_view_style", userSettings.DiffViewStyle);

        if (userSettings.FullNameOption.IsSet)
            writer.WriteString("full_name", userSettings.FullName);

        if (userSettings.HideActivityOption.IsSet)
            writer.WriteBoolean("hide_activity", userSettings.HideActivityOption.Value!.Value);

        if (userSettings.HideEmailOption.IsSet)
            writer.WriteBoolean("hide_email", userSettings.HideEmailOption.Value!.Value);

        if (userSettings.LanguageOption.IsSet)
            writer.WriteString("language", userSettings.Language);

        if (userSettings.LocationOption.IsSet)
            writer.WriteString("location", userSettings.Location);

        if (userSettings.ThemeOption.IsSet)
            writer.WriteString("theme", userSettings.Theme);

        if (userSettings.WebsiteOption.IsSet)
            writer.WriteString("website", userSettings.Website);
    }
}
