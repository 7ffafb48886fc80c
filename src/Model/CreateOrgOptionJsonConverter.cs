/*
 * Converts CreateOrgOption to and from JSON with System.Text.Json. Read collects each known
 * top-level key into an Option and requires username. Any optional field that was present must not
 * be null, and the Options go to the constructor so the object remembers which keys appeared.
 * Write opens an object and calls WriteProperties, which always writes username and writes each
 * optional field only when its option is set, turning the visibility enum back into its lowercase
 * string.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="CreateOrgOption" />
    /// </summary>
    public class CreateOrgOptionJsonConverter : JsonConverter<CreateOrgOption>
    {
        /// <summary>
        /// The method called to read and parse a JSON object into an instance of type CreateOrgOption
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="JsonException"></exception>
        /// <returns></returns>
        public override CreateOrgOption Read(
            ref Utf8JsonReader utf8JsonReader,
            Type typeToConvert,
            JsonSerializerOptions jsonSerializerOptions)
        {
            // This is the depth of the opening token; the object's own keys are one level deeper,
            // which the PropertyName test below relies on.
            int currentDepth = utf8JsonReader.CurrentDepth;

            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each field starts at default so the IsSet checks after the loop can tell an absent
            // key from one that was present.
            Option<string> username = default;
            Option<string> description = default;
            Option<string> email = default;
            Option<string> fullName = default;
            Option<string> location = default;
            Option<bool?> repoAdminChangeTeamAccess = default;
            Option<CreateOrgOption.VisibilityEnum?> visibility = default;
            Option<string> website = default;

            // The loop stops on the end token that matches the start at the same depth and leaves
            // the reader there; a repeated key overwrites the earlier value.
            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only keys one level below the start are read. Keys inside nested values of
                // unknown properties fail the depth test and are passed over with that value, and
                // unknown top-level keys fall to the default case.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // This advances to the value token; GetString yields null on a JSON null and
                    // throws InvalidOperationException on numbers, booleans or containers.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "username":
                            username = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "description":
                            description = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "email":
                            email = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "full_name":
                            fullName = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "location":
                            location = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "repo_admin_change_team_access":
                            // A JSON null becomes a set option holding null, which the check after
                            // the loop rejects; GetBoolean throws InvalidOperationException for
                            // any token other than true or false.
                            repoAdminChangeTeamAccess = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "visibility":
                            string? visibilityRawValue = utf8JsonReader.GetString();
                            // A JSON null visibility leaves the option unset, so it is treated as
                            // an absent key rather than rejected.
                            if (visibilityRawValue == null)
                                break;
                            // Matching is exact, so text such as "secret" or "Public" makes the
                            // lookup return null. The option is then set but null, and the
                            // visibility check after the loop throws ArgumentNullException.
                            visibility = new Option<CreateOrgOption.VisibilityEnum?>(CreateOrgOption.VisibilityEnumFromStringOrDefault(visibilityRawValue));
                            break;
                        case "website":
                            website = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // A missing username throws ArgumentException; "username": null gets past this line
            // and fails the next check instead.
            if (!username.IsSet)
                throw new ArgumentException("Property is required for class CreateOrgOption.", nameof(username));

            if (username.IsSet && username.Value == null)
                throw new ArgumentNullException(nameof(username), "Property is not nullable for class CreateOrgOption.");

            if (description.IsSet && description.Value == null)
                throw new ArgumentNullException(nameof(description), "Property is not nullable for class CreateOrgOption.");

            if (email.IsSet && email.Value == null)
                throw new ArgumentNullException(nameof(email), "Property is not nullable for class CreateOrgOption.");

            if (fullName.IsSet && fullName.Value == null)
                throw new ArgumentNullException(nameof(fullName), "Property is not nullable for class CreateOrgOption.");

            if (location.IsSet && location.Value == null)
                throw new ArgumentNullException(nameof(location), "Property is not nullable for class CreateOrgOption.");

            if (repoAdminChangeTeamAccess.IsSet && repoAdminChangeTeamAccess.Value == null)
                throw new ArgumentNullException(nameof(repoAdminChangeTeamAccess), "Property is not nullable for class CreateOrgOption.");

            if (visibility.IsSet && visibility.Value == null)
                throw new ArgumentNullException(nameof(visibility), "Property is not nullable for class CreateOrgOption.");

            if (website.IsSet && website.Value == null)
                throw new ArgumentNullException(nameof(website), "Property is not nullable for class CreateOrgOption.");

            // username is unwrapped because the constructor takes a plain string, while the
            // optional fields go in as Options so their presence carries through to
            // WriteProperties.
            return new CreateOrgOption(username.Value, description, email, fullName, location, repoAdminChangeTeamAccess, visibility, website);
        }

        /// <summary>
        /// The method called to serialize CreateOrgOption to JSON
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createOrgOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(
            Utf8JsonWriter writer,
            CreateOrgOption createOrgOption,
            JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, createOrgOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of CreateOrgOption
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="createOrgOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(
            Utf8JsonWriter writer,
            CreateOrgOption createOrgOption,
            JsonSerializerOptions jsonSerializerOptions)
        {
            // All these null checks run before any key is written; the boolean and visibility
            // fields are not covered here.
            if (createOrgOption.Username == null)
                throw new ArgumentNullException(nameof(createOrgOption.Username), "Property is required for class CreateOrgOption.");

            if (createOrgOption.DescriptionOption.IsSet && createOrgOption.Description == null)
                throw new ArgumentNullException(nameof(createOrgOption.Description), "Property is required for class CreateOrgOption.");

            if (createOrgOption.EmailOption.IsSet && createOrgOption.Email == null)
                throw new ArgumentNullException(nameof(createOrgOption.Email), "Property is required for class CreateOrgOption.");

            if (createOrgOption.FullNameOption.IsSet && createOrgOption.FullName == null)
                throw new ArgumentNullException(nameof(createOrgOption.FullName), "Property is required for class CreateOrgOption.");

            if (createOrgOption.LocationOption.IsSet && createOrgOption.Location == null)
                throw new ArgumentNullException(nameof(createOrgOption.Location), "Property is required for class CreateOrgOption.");

            if (createOrgOption.WebsiteOption.IsSet && createOrgOption.Website == null)
                throw new ArgumentNullException(nameof(createOrgOption.Website), "Property is required for class CreateOrgOption.");

            writer.WriteString("username", createOrgOption.Username);

            if (createOrgOption.DescriptionOption.IsSet)
                writer.WriteString("description", createOrgOption.Description);

            if (createOrgOption.EmailOption.IsSet)
                writer.WriteString("email", createOrgOption.Email);

            if (createOrgOption.FullNameOption.IsSet)
                writer.WriteString("full_name", createOrgOption.FullName);

            if (createOrgOption.LocationOption.IsSet)
                writer.WriteString("location", createOrgOption.Location);

            // The boolean is written only when its option is set; if it is set to null, reading
            // Nullable.Value throws InvalidOperationException.
            if (createOrgOption.RepoAdminChangeTeamAccessOption.IsSet)
                writer.WriteBoolean("repo_admin_change_team_access", createOrgOption.RepoAdminChangeTeamAccessOption.Value!.Value);

            if (createOrgOption.VisibilityOption.IsSet)
            {
                // This maps the enum back to its JSON text, for example Limited to "limited". A
                // value outside the three members makes VisibilityEnumToJsonValue throw
                // NotImplementedException.
                var visibilityRawValue = CreateOrgOption.VisibilityEnumToJsonValue(createOrgOption.VisibilityOption.Value!.Value);
                writer.WriteString("visibility", visibilityRawValue);
            }

            if (createOrgOption.WebsiteOption.IsSet)
                writer.WriteString("website", createOrgOption.Website);
        }
    }
}
