/*
 * Converts UserSettingsOptions to and from JSON by hand, so that a property missing from the input
 * stays unset while a property given as JSON null is rejected. Read walks the tokens of one object
 * and stores each recognised snake_case name in an Option local. It then checks those locals and
 * passes them to the constructor. Write opens an object and delegates to WriteProperties, which
 * emits only the properties whose Option is set, in a fixed order that does not depend on the
 * input order.
 */
#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Text.Json.Serialization;
using System.Text.Json;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A custom JsonConverter to properly compose the property type Option typese.
    /// </summary> 
    public class UserSettingsOptionsJsonConverter : JsonConverter<UserSettingsOptions>
    {
        /// <summary>
        /// Deserializes json to <see cref="UserSettingsOptions"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>       
        public override UserSettingsOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The depth of the opening token is saved so the loop can tell this value's own
            // closing token and its direct child properties apart from those of nested values.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The reader must sit on the first token of the value; a scalar such as a string or
            // number is rejected with JsonException before anything is read.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local starts as default, which is unset; only a matching property in the input
            // sets it, so absent properties reach the constructor unset.
            Option<string> description = default;
            Option<string> diffViewStyle = default;
            Option<string> fullName = default;
            Option<bool?> hideActivity = default;
            Option<bool?> hideEmail = default;
            Option<string> language = default;
            Option<string> location = default;
            Option<string> theme = default;
            Option<string> website = default;

            // Read is called until the closing token that matches the start; tokens nested under
            // unknown properties are consumed by this same loop and ignored.
            while (utf8JsonReader.Read())
            {
                // The depth check is needed because a nested object also ends with EndObject; only
                // the one at the saved depth closes this value.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only names exactly one level below the start are treated as properties of this
                // object, so a "theme" key inside some nested value is not picked up.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Advances from the property name to its value, which each case below reads
                    // from the current token.
                    utf8JsonReader.Read();

                    // Names are matched case-sensitively, and unknown names fall through so the
                    // loop skips their values. If a name appears twice, the later value replaces
                    // the earlier one.
                    switch (propertyName)
                    {
                        case "description":
                            // GetString returns null for a JSON null token and throws
                            // InvalidOperationException for a non-string token such as a number or
                            // object.
                            description = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "diff_view_style":
                            diffViewStyle = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "full_name":
                            fullName = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "hide_activity":
                            // A JSON null becomes an Option holding null, which the checks after
                            // the loop reject; any token other than true, false or null makes
                            // GetBoolean throw.
                            hideActivity = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "hide_email":
                            hideEmail = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "language":
                            language = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "location":
                            location = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "theme":
                            theme = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "website":
                            website = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        default:
                            break;
                    }
                }
            }
            // A property present with value null fails here, while one absent from the JSON stays
            // unset and passes. For example, {"description": null} throws ArgumentNullException
            // for description, and {} yields an instance with nothing set.
            if (description.IsSet && description.Value == null)
                throw new ArgumentNullException(nameof(description), "Property is not nullable for class UserSettingsOptions.");

            if (diffViewStyle.IsSet && diffViewStyle.Value == null)
                throw new ArgumentNullException(nameof(diffViewStyle), "Property is not nullable for class UserSettingsOptions.");

            if (fullName.IsSet && fullName.Value == null)
                throw new ArgumentNullException(nameof(fullName), "Property is not nullable for class UserSettingsOptions.");

            if (hideActivity.IsSet && hideActivity.Value == null)
                throw new ArgumentNullException(nameof(hideActivity), "Property is not nullable for class UserSettingsOptions.");

            if (hideEmail.IsSet && hideEmail.Value == null)
                throw new ArgumentNullException(nameof(hideEmail), "Property is not nullable for class UserSettingsOptions.");

            if (language.IsSet && language.Value == null)
                throw new ArgumentNullException(nameof(language), "Property is not nullable for class UserSettingsOptions.");

            if (location.IsSet && location.Value == null)
                throw new ArgumentNullException(nameof(location), "Property is not nullable for class UserSettingsOptions.");

            if (theme.IsSet && theme.Value == null)
                throw new ArgumentNullException(nameof(theme), "Property is not nullable for class UserSettingsOptions.");

            if (website.IsSet && website.Value == null)
                throw new ArgumentNullException(nameof(website), "Property is not nullable for class UserSettingsOptions.");

            // The Options go to the constructor as read, so each property keeps its set or unset
            // state.
            return new UserSettingsOptions(description, diffViewStyle, fullName, hideActivity, hideEmail, language, location, theme, website);
        }

        /// <summary>
        /// Serializes a <see cref="UserSettingsOptions"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="userSettingsOptions"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, UserSettingsOptions userSettingsOptions, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write adds the object braces itself and WriteProperties writes only the members, so
            // a caller that has already opened an object can call WriteProperties directly.
            writer.WriteStartObject();

            WriteProperties(writer, userSettingsOptions, jsonSerializerOptions);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="UserSettingsOptions"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="userSettingsOptions"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, UserSettingsOptions userSettingsOptions, JsonSerializerOptions jsonSerializerOptions)
        {
            // All string checks run before the first member is written, so a set-but-null string
            // throws ArgumentNullException before WriteProperties emits anything.
            if (userSettingsOptions.DescriptionOption.IsSet && userSettingsOptions.Description == null)
                throw new ArgumentNullException(nameof(userSettingsOptions.Description), "Property is required for class UserSettingsOptions.");

            if (userSettingsOptions.DiffViewStyleOption.IsSet && userSettingsOptions.DiffViewStyle == null)
                throw new ArgumentNullException(nameof(userSettingsOptions.DiffViewStyle), "Property is required for class UserSettingsOptions.");

            if (userSettingsOptions.FullNameOption.IsSet && userSettingsOptions.FullName == null)
                throw new ArgumentNullException(nameof(userSettingsOptions.FullName), "Property is required for class UserSettingsOptions.");

            if (userSettingsOptions.LanguageOption.IsSet && userSettingsOptions.Language == null)
                throw new ArgumentNullException(nameof(userSettingsOptions.Language), "Property is required for class UserSettingsOptions.");

            if (userSettingsOptions.LocationOption.IsSet && userSettingsOptions.Location == null)
                throw new ArgumentNullException(nameof(userSettingsOptions.Location), "Property is required for class UserSettingsOptions.");

            if (userSettingsOptions.ThemeOption.IsSet && userSettingsOptions.Theme == null)
                throw new ArgumentNullException(nameof(userSettingsOptions.Theme), "Property is required for class UserSettingsOptions.");

            if (userSettingsOptions.WebsiteOption.IsSet && userSettingsOptions.Website == null)
                throw new ArgumentNullException(nameof(userSettingsOptions.Website), "Property is required for class UserSettingsOptions.");

            // Each property is written only when its Option is set, so an unset property is left
            // out entirely rather than written as null.
            if (userSettingsOptions.DescriptionOption.IsSet)
                writer.WriteString("description", userSettingsOptions.Description);

            if (userSettingsOptions.DiffViewStyleOption.IsSet)
                writer.WriteString("diff_view_style", userSettingsOptions.DiffViewStyle);

            if (userSettingsOptions.FullNameOption.IsSet)
                writer.WriteString("full_name", userSettingsOptions.FullName);

            // The boolean is unwrapped from the set Option's nullable value and written as a
            // literal true or false.
            if (userSettingsOptions.HideActivityOption.IsSet)
                writer.WriteBoolean("hide_activity", userSettingsOptions.HideActivityOption.Value!.Value);

            if (userSettingsOptions.HideEmailOption.IsSet)
                writer.WriteBoolean("hide_email", userSettingsOptions.HideEmailOption.Value!.Value);

            if (userSettingsOptions.LanguageOption.IsSet)
                writer.WriteString("language", userSettingsOptions.Language);

            if (userSettingsOptions.LocationOption.IsSet)
                writer.WriteString("location", userSettingsOptions.Location);

            if (userSettingsOptions.ThemeOption.IsSet)
                writer.WriteString("theme", userSettingsOptions.Theme);

            if (userSettingsOptions.WebsiteOption.IsSet)
                writer.WriteString("website", userSettingsOptions.Website);
        }
    }
}
