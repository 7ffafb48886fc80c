/*
 * Holds a repository collaborator's permission, role name and user, each tracked in an Option so
 * that a member never given is distinct from one that was given. Within this class, only the
 * constructor and the property setters change those Options.
 * RepoCollaboratorPermissionJsonConverter reads JSON into the constructor and writes back only the
 * members whose Option is set. All three members are optional, but a member that is present must
 * not be null, and this rule is checked both on read and before write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
#nullable enable

    /// <summary>
    /// RepoCollaboratorPermission
    /// </summary>
    
    
    
    public class RepoCollaboratorPermission :  IValidatableObject
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RepoCollaboratorPermission" /> class.
        /// </summary>
        /// <param name="permission">permission</param>
        /// <param name="roleName">roleName</param>
        /// <param name="user">user</param>
        [JsonConstructor]
        public RepoCollaboratorPermission(Option<string?> permission = default, Option<string?> roleName = default, Option<User?> user = default)
        {
            // A parameter that is left out keeps its default Option, so that member counts as
            // unset and the converter's WriteProperties leaves it out of the JSON.
            PermissionOption = permission;
            RoleNameOption = roleName;
            UserOption = user;
        }

        

        /// <summary>
        /// Used to track the state of Permission
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string?> PermissionOption { get; private set; }

        /// <summary>
        /// Gets or Sets Permission
        /// </summary>
        [JsonPropertyName("permission")]
        public string? Permission { get { return this.PermissionOption; } set { this.PermissionOption = new Option<string?>(value); } }
        /// <summary>
        /// Used to track the state of RoleName
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<string?> RoleNameOption { get; private set; }

        /// <summary>
        /// Gets or Sets RoleName
        /// </summary>
        [JsonPropertyName("role_name")]
        public string? RoleName { get { return this.RoleNameOption; } set { this.RoleNameOption = new Option<string?>(value); } }
        /// <summary>
        /// Used to track the state of User
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<User?> UserOption { get; private set; }

        /// <summary>
        /// Gets or Sets User
        /// </summary>
        [JsonPropertyName("user")]
        public User? User { get { return this.UserOption; } set { this.UserOption = new Option<User?>(value); } }
        
        

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class RepoCollaboratorPermission {\n");
            // Permission is read through its Option. A null value appends nothing, so the line
            // shows the label followed by an empty value.
            sb.Append("  Permission: ").Append(Permission).Append("\n");
            sb.Append("  RoleName: ").Append(RoleName).Append("\n");
            // Append with an object calls User's own ToString, so the nested user's text is
            // embedded exactly as that method produces it.
            sb.Append("  User: ").Append(User).Append("\n");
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
            // This yields no results, so validating this type reports success whatever the member
            // values are.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="RepoCollaboratorPermission" />
    /// </summary>
    public class RepoCollaboratorPermissionJsonConverter : JsonConverter<RepoCollaboratorPermission>
    {
        /// <summary>
        /// Deserializes json to <see cref="RepoCollaboratorPermission" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override RepoCollaboratorPermission? Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Both an object and an array are accepted. An array has no member names one level
            // below its start, so the loop just runs to the matching EndArray and all three
            // Options stay unset.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string?> permission = default;
            Option<string?> roleName = default;
            Option<User?> user = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // The test depth + 1 keeps names inside a nested value, such as the fields of
                // user, from being matched here. Unknown members fall to the default branch, and
                // the loop then walks through their contents.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "permission":
                            // GetString returns null for a JSON null, which is rejected below, and
                            // it throws on a non-string token. A repeated name overwrites the
                            // earlier value.
                            permission = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "role_name":
                            roleName = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "user":
                            // The user value is handed to the serializer with the same options.
                            // The serializer consumes the whole nested object and leaves the
                            // reader on its closing token, which is one level deeper and so does
                            // not end the loop. A JSON null still comes back as null despite the !
                            // operator, and is caught below.
                            user = new Option<User?>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions)!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // An absent member passes; only a member present with a JSON null is rejected. For
            // {"permission":null}, permission is set with a null value, so this throws.
            if (permission.IsSet && permission.Value == null)
                throw new ArgumentNullException(nameof(permission), "Property is not nullable for class RepoCollaboratorPermission.");

            if (roleName.IsSet && roleName.Value == null)
                throw new ArgumentNullException(nameof(roleName), "Property is not nullable for class RepoCollaboratorPermission.");

            if (user.IsSet && user.Value == null)
                throw new ArgumentNullException(nameof(user), "Property is not nullable for class RepoCollaboratorPermission.");

            // The Options themselves are passed on, not just their values, so the new instance
            // keeps whether each member was seen.
            return new RepoCollaboratorPermission(permission, roleName, user);
        }

        /// <summary>
        /// Serializes a <see cref="RepoCollaboratorPermission" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="repoCollaboratorPermission"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, RepoCollaboratorPermission repoCollaboratorPermission, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write owns the braces. WriteProperties only emits name/value pairs and needs an
            // object already open on the writer.
            writer.WriteStartObject();

            WriteProperties(writer, repoCollaboratorPermission, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="RepoCollaboratorPermission" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="repoCollaboratorPermission"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, RepoCollaboratorPermission repoCollaboratorPermission, JsonSerializerOptions jsonSerializerOptions)
        {
            // All null checks run before any pair is written. A set member can still be null: for
            // example, RoleName = null wraps the null in a set Option, and that case throws here.
            if (repoCollaboratorPermission.PermissionOption.IsSet && repoCollaboratorPermission.Permission == null)
                throw new ArgumentNullException(nameof(repoCollaboratorPermission.Permission), "Property is required for class RepoCollaboratorPermission.");

            if (repoCollaboratorPermission.RoleNameOption.IsSet && repoCollaboratorPermission.RoleName == null)
                throw new ArgumentNullException(nameof(repoCollaboratorPermission.RoleName), "Property is required for class RepoCollaboratorPermission.");

            if (repoCollaboratorPermission.UserOption.IsSet && repoCollaboratorPermission.User == null)
                throw new ArgumentNullException(nameof(repoCollaboratorPermission.User), "Property is required for class RepoCollaboratorPermission.");

            // Unset members are left out rather than written as null, so the difference between
            // absent and null survives serialization.
            if (repoCollaboratorPermission.PermissionOption.IsSet)
                writer.WriteString("permission", repoCollaboratorPermission.Permission);

            if (repoCollaboratorPermission.RoleNameOption.IsSet)
                writer.WriteString("role_name", repoCollaboratorPermission.RoleName);

            if (repoCollaboratorPermission.UserOption.IsSet)
            {
                writer.WritePropertyName("user");
                // The nested user goes through the serializer with the caller's options, so
                // whatever converter those options hold for User decides its JSON.
                JsonSerializer.Serialize(writer, repoCollaboratorPermission.User, jsonSerializerOptions);
            }
        }
    }
}
