/*
 * Converts EditOrgOption to and from JSON by hand, keeping track of which fields were actually
 * present. Read walks the tokens of one object, stores each known top-level property in its own
 * Option local, rejects present-but-null values, and then passes all seven Options to the
 * EditOrgOption constructor. Write opens an object and hands off to WriteProperties.
 * WriteProperties emits only the fields whose Option is set, using the same snake_case names and
 * visibility strings that Read accepts.
 */
namespace Mivaza.Net.Model;

using System;
using System.Text;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Mivaza.Net.Client;

/// <summary>
/// A Json Converter for type <see cref="EditOrgOption"/>
/// </summary>
public class EditOrgOptionJsonConverter : JsonConverter<EditOrgOption>
{
    /// <summary>
    /// Deserializes json to <see cref="EditOrgOption"/>
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    public override EditOrgOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth marks the closing token that ends this value, and it is the reference
        // used to pick out direct child properties.
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
            throw new JsonException();

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local keeps its default Option unless its property appears in the input, so absent
        // fields stay distinct from fields sent with a value.
        Option<string?> description = default;
        Option<string?> email = default;
        Option<string?> fullName = default;
        Option<string?> location = default;
        Option<bool?> repoAdminChangeTeamAccess = default;
        Option<EditOrgOption.VisibilityEnum?> visibility = default;
        Option<string?> website = default;

        while (utf8JsonReader.Read())
        {
            // Stops only at the closing token at the starting depth. Closing tokens of nested
            // objects or arrays sit deeper and do not end the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only properties exactly one level below the start are read. In {"x":{"email":"a"}}
            // the inner email is at depth start+2, so it is ignored and the loop just reads past
            // it.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves the reader from the property name onto its value token, which is what the
                // switch reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "description":
                        // A JSON null here gives GetString() a null, which is still wrapped as
                        // set; the nullability checks after the loop turn that into an exception.
                        description = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "email":
                        email = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "full_name":
                        fullName = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "location":
                        location = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "repo_admin_change_team_access":
                        // A null token becomes a set Option holding null rather than a call to
                        // GetBoolean, so it reaches the null check below instead of failing inside
                        // the reader.
                        repoAdminChangeTeamAccess = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetBoolean());
                        break;
                    case "visibility":
                        string? visibilityRawValue = utf8JsonReader.GetString();
                        // A JSON null leaves visibility unset. An unknown string such as "hidden"
                        // maps to null through VisibilityEnumFromStringOrDefault, is stored as
                        // set, and is then rejected by the visibility check after the loop.
                        if (visibilityRawValue != null)
                            visibility = new Option<EditOrgOption.VisibilityEnum?>(EditOrgOption.VisibilityEnumFromStringOrDefault(visibilityRawValue));
                        break;
                    case "website":
                        website = new Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown property names are ignored, and their values are passed over by the
                    // following loop iterations.
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object has been read, so a null in any present
        // field fails the entire read with ArgumentNullException.
        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class EditOrgOption.");

        if (email.IsSet && email.Value == null)
            throw new ArgumentNullException(nameof(email), "Property is not nullable for class EditOrgOption.");

        if (fullName.IsSet && fullName.Value == null)
            throw new ArgumentNullException(nameof(fullName), "Property is not nullable for class EditOrgOption.");

        if (location.IsSet && location.Value == null)
            throw new ArgumentNullException(nameof(location), "Property is not nullable for class EditOrgOption.");

        if (repoAdminChangeTeamAccess.IsSet && repoAdminChangeTeamAccess.Value == null)
            throw new ArgumentNullException(nameof(repoAdminChangeTeamAccess), "Property is not nullable for class EditOrgOption.");

        if (visibility.IsSet && visibility.Value == null)
            throw new ArgumentNullException(nameof(visibility), "Property is not nullable for class EditOrgOption.");

        if (website.IsSet && website.Value == null)
            throw new ArgumentNullException(nameof(website), "Property is not nullable for class EditOrgOption.");

        // The Options go to the constructor unchanged, so the new instance records which fields
        // the JSON contained.
        return new EditOrgOption(description, email, fullName, location, repoAdminChangeTeamAccess, visibility, website);
    }

    /// <summary>
    /// Serializes a <see cref="EditOrgOption"/>
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editOrgOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, EditOrgOption editOrgOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // WriteProperties writes no braces of its own, so the object is opened before it is called
        // and closed after it returns.
        WriteProperties(writer, editOrgOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="EditOrgOption"/>
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editOrgOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <exception cref="NotImplementedException"></exception>
    public void WriteProperties(Utf8JsonWriter writer, EditOrgOption editOrgOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // The set-but-null string fields are all checked before anything is written, so a failure
        // here leaves no property from this method in the writer.
        if (editOrgOption.DescriptionOption.IsSet && editOrgOption.Description == null)
            throw new ArgumentNullException(nameof(editOrgOption.Description), "Property is required for class EditOrgOption.");

        if (editOrgOption.EmailOption.IsSet && editOrgOption.Email == null)
            throw new ArgumentNullException(nameof(editOrgOption.Email), "Property is required for class EditOrgOption.");

        if (editOrgOption.FullNameOption.IsSet && editOrgOption.FullName == null)
            throw new ArgumentNullException(nameof(editOrgOption.FullName), "Property is required for class EditOrgOption.");

        if (editOrgOption.LocationOption.IsSet && editOrgOption.Location == null)
            throw new ArgumentNullException(nameof(editOrgOption.Location), "Property is required for class EditOrgOption.");

        if (editOrgOption.WebsiteOption.IsSet && editOrgOption.Website == null)
            throw new ArgumentNullException(nameof(editOrgOption.Website), "Property is required for class EditOrgOption.");

        // Unset fields are left out entirely instead of being written as null.
        if (editOrgOption.DescriptionOption.IsSet)
            writer.WriteString("description", editOrgOption.Description);

        if (editOrgOption.EmailOption.IsSet)
            writer.WriteString("email", editOrgOption.Email);

        if (editOrgOption.FullNameOption.IsSet)
            writer.WriteString("full_name", editOrgOption.FullName);

        if (editOrgOption.LocationOption.IsSet)
            writer.WriteString("location", editOrgOption.Location);

        // The bool is unwrapped from the nullable inside the Option and written as a JSON true or
        // false.
        if (editOrgOption.RepoAdminChangeTeamAccessOption.IsSet)
            writer.WriteBoolean("repo_admin_change_team_access", editOrgOption.RepoAdminChangeTeamAccessOption.Value!.Value);

        if (editOrgOption.VisibilityOption.IsSet)
        {
            // Turns the enum back into the same lowercase string Read accepts, for example Limited
            // to "limited".
            var visibilityRawValue = EditOrgOption.VisibilityEnumToJsonValue(editOrgOption.VisibilityOption.Value!.Value);
            writer.WriteString("visibility", visibilityRawValue);
        }

        if (editOrgOption.WebsiteOption.IsSet)
            writer.WriteString("website", editOrgOption.Website);
    }
}
