/*
 * Organization holds eleven optional fields of an organization record, and each field is paired
 * with an Option that records whether the field was supplied, so an absent field can be told apart
 * from a provided one. OrganizationJsonConverter.Read gathers the top-level JSON keys into
 * Options, refuses any key given as an explicit JSON null, and hands all the Options to the
 * constructor. Writing goes the other way: only set Options are emitted, after a null check on the
 * string fields. The plain property setters wrap the new value in a fresh Option, the same way
 * Read records a supplied key.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using System.Collections.Generic;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// Organization represents an organization
    /// </summary>
    public partial class Organization : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Organization" /> class.
        /// </summary>
        /// <param name="avatarUrl">avatarUrl</param>
        /// <param name="description">description</param>
        /// <param name="email">email</param>
        /// <param name="fullName">fullName</param>
        /// <param name="id">id</param>
        /// <param name="location">location</param>
        /// <param name="name">name</param>
        /// <param name="repoAdminChangeTeamAccess">repoAdminChangeTeamAccess</param>
        /// <param name="username">username</param>
        /// <param name="visibility">visibility</param>
        /// <param name="website">website</param>
        [JsonConstructor]
        public Organization(Client.Option<string> avatarUrl = default, Client.Option<string> description = default, Client.Option<string> email = default, Client.Option<string> fullName = default, Client.Option<long?> id = default, Client.Option<string> location = default, Client.Option<string> name = default, Client.Option<bool?> repoAdminChangeTeamAccess = default, Client.Option<string> username = default, Client.Option<string> visibility = default, Client.Option<string> website = default)
        {
            // The Options are stored exactly as passed. A parameter the caller leaves out keeps
            // its default Option, which the converter treats as not supplied and never writes.
            AvatarUrlOption = avatarUrl;
            DescriptionOption = description;
            EmailOption = email;
            FullNameOption = fullName;
            IdOption = id;
            LocationOption = location;
            NameOption = name;
            RepoAdminChangeTeamAccessOption = repoAdminChangeTeamAccess;
            UsernameOption = username;
            VisibilityOption = visibility;
            WebsiteOption = website;
        }

        /// <summary>
        /// Used to track the state of AvatarUrl
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> AvatarUrlOption { get; private set; }

        /// <summary>
        /// Gets or Sets AvatarUrl
        /// </summary>
        [JsonPropertyName("avatar_url")]
        public string AvatarUrl { get { return this.AvatarUrlOption; } set { this.AvatarUrlOption = new(value); } }

        /// <summary>
        /// Used to track the state of Description
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> DescriptionOption { get; private set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [JsonPropertyName("description")]
        public string Description { get { return this.DescriptionOption; } set { this.DescriptionOption = new(value); } }

        /// <summary>
        /// Used to track the state of Email
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> EmailOption { get; private set; }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        [JsonPropertyName("email")]
        public string Email { get { return this.EmailOption; } set { this.EmailOption = new(value); } }

        /// <summary>
        /// Used to track the state of FullName
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> FullNameOption { get; private set; }

        /// <summary>
        /// Gets or Sets FullName
        /// </summary>
        [JsonPropertyName("full_name")]
        public string FullName { get { return this.FullNameOption; } set { this.FullNameOption = new(value); } }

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
        /// Used to track the state of Location
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> LocationOption { get; private set; }

        /// <summary>
        /// Gets or Sets Location
        /// </summary>
        [JsonPropertyName("location")]
        public string Location { get { return this.LocationOption; } set { this.LocationOption = new(value); } }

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
        /// Used to track the state of RepoAdminChangeTeamAccess
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> RepoAdminChangeTeamAccessOption { get; private set; }

        /// <summary>
        /// Gets or Sets RepoAdminChangeTeamAccess
        /// </summary>
        [JsonPropertyName("repo_admin_change_team_access")]
        public bool? RepoAdminChangeTeamAccess { get { return this.RepoAdminChangeTeamAccessOption; } set { this.RepoAdminChangeTeamAccessOption = new(value); } }

        /// <summary>
        /// Used to track the state of Username
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> UsernameOption { get; private set; }

        /// <summary>
        /// Gets or Sets Username
        /// </summary>
        [JsonPropertyName("username")]
        public string Username { get { return this.UsernameOption; } set { this.UsernameOption = new(value); } }

        /// <summary>
        /// Used to track the state of Visibility
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> VisibilityOption { get; private set; }

        /// <summary>
        /// Gets or Sets Visibility
        /// </summary>
        [JsonPropertyName("visibility")]
        public string Visibility { get { return this.VisibilityOption; } set { this.VisibilityOption = new(value); } }

        /// <summary>
        /// Used to track the state of Website
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> WebsiteOption { get; private set; }

        /// <summary>
        /// Gets or Sets Website
        /// </summary>
        [JsonPropertyName("website")]
        public string Website { get { return this.WebsiteOption; } set { this.WebsiteOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds one line per field in constructor order. A null string adds nothing after its
            // label, so a missing email prints as "  Email: " followed by the newline.
            StringBuilder sb = new StringBuilder();
            sb.Append("class Organization {\n");
            sb.Append("  AvatarUrl: ").Append(AvatarUrl).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  Email: ").Append(Email).Append("\n");
            sb.Append("  FullName: ").Append(FullName).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  Location: ").Append(Location).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            // The nullable bool goes through Append(object) and prints as True or False, not as
            // JSON's lowercase true or false.
            sb.Append("  RepoAdminChangeTeamAccess: ").Append(RepoAdminChangeTeamAccess).Append("\n");
            sb.Append("  Username: ").Append(Username).Append("\n");
            sb.Append("  Visibility: ").Append(Visibility).Append("\n");
            sb.Append("  Website: ").Append(Website).Append("\n");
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
            // Always returns an empty sequence, so data-annotation validation reports no errors
            // for an Organization, whatever its field values.
            yield break;
        }
    }

    /// <summary>
    /// OrganizationJsonConverter
    /// </summary>
    public class OrganizationJsonConverter : JsonConverter<Organization>
    {
        /// <summary>
        /// Deserializes json to <see cref="Organization"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override Organization Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The starting depth marks where this value began. The loop compares against it both
            // to find the matching end token and to accept only top-level property names.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Only an object or an array may start the value; a bare string or number here throws
            // JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // The opening token is remembered so that only its own kind of closing token, at the
            // same depth, ends the loop.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Every field starts as a default Option, which the null checks after the loop and
            // WriteProperties treat as not supplied. A key found in the JSON replaces it with a
            // set Option.
            Option<string> avatarUrl = default;
            Option<string> description = default;
            Option<string> email = default;
            Option<string> fullName = default;
            Option<long?> id = default;
            Option<string> location = default;
            Option<string> name = default;
            Option<bool?> repoAdminChangeTeamAccess = default;
            Option<string> username = default;
            Option<string> visibility = default;
            Option<string> website = default;

            while (utf8JsonReader.Read())
            {
                // With the object opened at depth 0, nested objects close at depth 1 or deeper and
                // do not stop the loop. Only the matching closing brace at depth 0 does.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Take an array starting at depth 0. Its element objects sit at depth 1 and their
                // property names at depth 2, so the name test below never matches and an array
                // produces an Organization with no field set.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only names one level below the start are fields of this object. Names inside
                // nested values, for example inside an unknown key's object, are deeper and pass
                // through the loop untouched.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the name to its value token, which the matching case reads. If a
                    // key appears twice, the later value overwrites the earlier Option, so the
                    // last occurrence wins.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        // String fields store whatever GetString returns. A JSON null gives a set
                        // Option holding null, which is rejected after the loop. A number or bool
                        // token makes GetString throw InvalidOperationException.
                        case "avatar_url":
                            avatarUrl = new Option<string>(utf8JsonReader.GetString()!);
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
                        case "id":
                            // A JSON null becomes a null long?. Any other token must be an integer
                            // that fits in Int64; otherwise GetInt64 throws, with
                            // InvalidOperationException for non-number tokens and FormatException
                            // for fractions or out-of-range values.
                            id = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetInt64());
                            break;
                        case "location":
                            location = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "name":
                            name = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "repo_admin_change_team_access":
                            // Accepts only true, false or null. GetBoolean throws
                            // InvalidOperationException for anything else, including the strings
                            // "true" and "false".
                            repoAdminChangeTeamAccess = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetBoolean());
                            break;
                        case "username":
                            username = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "visibility":
                            visibility = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "website":
                            website = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        // Unknown keys are ignored. The reader is left on their value, and if that
                        // value is an object or array, the loop walks its tokens without acting on
                        // them.
                        default:
                            break;
                    }
                }
            }

            // A key that is present but null is refused, while a missing key passes. For {"email":
            // null}, email is set but holds null, so ArgumentNullException names email. Checks run
            // in field order, so only the first offending field is reported.
            if (avatarUrl.IsSet && avatarUrl.Value == null)
                throw new ArgumentNullException(nameof(avatarUrl), "Property is not nullable for class Organization.");

            if (description.IsSet && description.Value == null)
                throw new ArgumentNullException(nameof(description), "Property is not nullable for class Organization.");

            if (email.IsSet && email.Value == null)
                throw new ArgumentNullException(nameof(email), "Property is not nullable for class Organization.");

            if (fullName.IsSet && fullName.Value == null)
                throw new ArgumentNullException(nameof(fullName), "Property is not nullable for class Organization.");

            // id and repoAdminChangeTeamAccess hold nullable values, so the same test also catches
            // an explicit null for a number or a boolean.
            if (id.IsSet && id.Value == null)
                throw new ArgumentNullException(nameof(id), "Property is not nullable for class Organization.");

            if (location.IsSet && location.Value == null)
                throw new ArgumentNullException(nameof(location), "Property is not nullable for class Organization.");

            if (name.IsSet && name.Value == null)
                throw new ArgumentNullException(nameof(name), "Property is not nullable for class Organization.");

            if (repoAdminChangeTeamAccess.IsSet && repoAdminChangeTeamAccess.Value == null)
                throw new ArgumentNullException(nameof(repoAdminChangeTeamAccess), "Property is not nullable for class Organization.");

            if (username.IsSet && username.Value == null)
                throw new ArgumentNullException(nameof(username), "Property is not nullable for class Organization.");

            if (visibility.IsSet && visibility.Value == null)
                throw new ArgumentNullException(nameof(visibility), "Property is not nullable for class Organization.");

            if (website.IsSet && website.Value == null)
                throw new ArgumentNullException(nameof(website), "Property is not nullable for class Organization.");

            // All eleven Options, set or not, go to the constructor in its parameter order, so the
            // result remembers which keys were present.
            return new Organization(avatarUrl, description, email, fullName, id, location, name, repoAdminChangeTeamAccess, username, visibility, website);
        }

        /// <summary>
        /// Serializes a <see cref="Organization"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="organization"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, Organization organization, JsonSerializerOptions jsonSerializerOptions)
        {
            // Supplies the braces. WriteProperties writes only the name/value pairs, so it can
            // also add these fields to an object that a caller has already opened.
            writer.WriteStartObject();

            WriteProperties(writer, organization, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="Organization"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="organization"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, Organization organization, JsonSerializerOptions jsonSerializerOptions)
        {

            // Every set string field is checked for null before any property is written, so this
            // stage fails before the writer receives a field. For example, assigning Name = null
            // through the property makes it throw ArgumentNullException for Name.
            if (organization.AvatarUrlOption.IsSet && organization.AvatarUrl == null)
                throw new ArgumentNullException(nameof(organization.AvatarUrl), "Property is required for class Organization.");

            if (organization.DescriptionOption.IsSet && organization.Description == null)
                throw new ArgumentNullException(nameof(organization.Description), "Property is required for class Organization.");

            if (organization.EmailOption.IsSet && organization.Email == null)
                throw new ArgumentNullException(nameof(organization.Email), "Property is required for class Organization.");

            if (organization.FullNameOption.IsSet && organization.FullName == null)
                throw new ArgumentNullException(nameof(organization.FullName), "Property is required for class Organization.");

            if (organization.LocationOption.IsSet && organization.Location == null)
                throw new ArgumentNullException(nameof(organization.Location), "Property is required for class Organization.");

            if (organization.NameOption.IsSet && organization.Name == null)
                throw new ArgumentNullException(nameof(organization.Name), "Property is required for class Organization.");

            if (organization.UsernameOption.IsSet && organization.Username == null)
                throw new ArgumentNullException(nameof(organization.Username), "Property is required for class Organization.");

            if (organization.VisibilityOption.IsSet && organization.Visibility == null)
                throw new ArgumentNullException(nameof(organization.Visibility), "Property is required for class Organization.");

            if (organization.WebsiteOption.IsSet && organization.Website == null)
                throw new ArgumentNullException(nameof(organization.Website), "Property is required for class Organization.");

            // Fields are written in a fixed order and only when their Option is set, so an
            // Organization built with no arguments serializes as {}.
            if (organization.AvatarUrlOption.IsSet)
                writer.WriteString("avatar_url", organization.AvatarUrl);

            if (organization.DescriptionOption.IsSet)
                writer.WriteString("description", organization.Description);

            if (organization.EmailOption.IsSet)
                writer.WriteString("email", organization.Email);

            if (organization.FullNameOption.IsSet)
                writer.WriteString("full_name", organization.FullName);

            // Id is not among the null checks above. Its nullable value is unwrapped directly, so
            // a set Id holding null throws InvalidOperationException from Nullable<long>.Value
            // rather than ArgumentNullException.
            if (organization.IdOption.IsSet)
                writer.WriteNumber("id", organization.IdOption.Value!.Value);

            if (organization.LocationOption.IsSet)
                writer.WriteString("location", organization.Location);

            if (organization.NameOption.IsSet)
                writer.WriteString("name", organization.Name);

            // Unwrapped the same way as Id; a set Option holding null fails here, after the
            // earlier fields have already been written.
            if (organization.RepoAdminChangeTeamAccessOption.IsSet)
                writer.WriteBoolean("repo_admin_change_team_access", organization.RepoAdminChangeTeamAccessOption.Value!.Value);

            if (organization.UsernameOption.IsSet)
                writer.WriteString("username", organization.Username);

            if (organization.VisibilityOption.IsSet)
                writer.WriteString("visibility", organization.Visibility);

            if (organization.WebsiteOption.IsSet)
                writer.WriteString("website", organization.Website);
        }
    }
}
