using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="EditUserOption"/>
    /// </summary>
    public class EditUserOptionJsonConverter : JsonConverter<EditUserOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="EditUserOption"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override EditUserOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The starting depth is kept so the loop stops at the end token matching the opening
            // one, not at the end of some nested object or array inside a value.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // A top-level array is also accepted and scanned the same way. Any other token, such
            // as a bare string or number, throws JsonException before anything is read.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // With default, each Option starts unset. This keeps "property absent" apart from
            // "property present with null", and the checks after the loop depend on that
            // difference.
            Option<string> loginName = default;
            Option<long?> sourceId = default;
            Option<bool?> active = default;
            Option<bool?> admin = default;
            Option<bool?> allowCreateOrganization = default;
            Option<bool?> allowGitHook = default;
            Option<bool?> allowImportLocal = default;
            Option<string> description = default;
            Option<string> email = default;
            Option<string> fullName = default;
            Option<string> location = default;
            Option<long?> maxRepoCreation = default;
            Option<bool?> mustChangePassword = default;
            Option<string> password = default;
            Option<bool?> prohibitLogin = default;
            Option<bool?> restricted = default;
            Option<string> visibility = default;
            Option<string> website = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only property names exactly one level below the starting token are read. Names
                // inside nested objects or arrays are deeper, so they are skipped while the loop
                // walks through them.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the property name onto its value token, which every case below
                    // reads.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "login_name":
                            // GetString returns null for a JSON null token, so null reaches the
                            // not-nullable check below. A non-string token, such as a number,
                            // makes GetString throw.
                            loginName = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "source_id":
                            // The null token is tested first because GetInt64 throws on it. Here
                            // an explicit null becomes a set Option holding null, which the checks
                            // below reject with ArgumentNullException. A value that is not an
                            // integer or does not fit in a long still throws from GetInt64.
                            sourceId = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "active":
                            active = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "admin":
                            admin = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_create_organization":
                            allowCreateOrganization = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_git_hook":
                            allowGitHook = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_import_local":
                            allowImportLocal = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "description":
                            description = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "email":
                            email = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "full_name":
                            fullName = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "location":
                            location = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "max_repo_creation":
                            maxRepoCreation = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "must_change_password":
                            mustChangePassword = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "password":
                            password = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "prohibit_login":
                            prohibitLogin = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "restricted":
                            restricted = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "visibility":
                            visibility = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "website":
                            website = new Option<string>(utf8JsonReader.GetString());
                            break;
                        // Unknown properties are ignored. If their value is an object or array,
                        // the depth check above skips its contents.
                        default:
                            break;
                    }
                }
            }

            // A missing login_name or source_id raises ArgumentException rather than
            // JsonException. Callers that catch only JsonException will not see this failure.
            if (!loginName.IsSet)
                throw new ArgumentException("Property is required for class EditUserOption.", nameof(loginName));

            if (!sourceId.IsSet)
                throw new ArgumentException("Property is required for class EditUserOption.", nameof(sourceId));

            // Present but null is a separate error from absent. For example, {"login_name": null,
            // "source_id": 1} fails here, not at the required check above.
            if (loginName.IsSet && loginName.Value == null)
                throw new ArgumentNullException(nameof(loginName), "Property is not nullable for class EditUserOption.");

            if (sourceId.IsSet && sourceId.Value == null)
                throw new ArgumentNullException(nameof(sourceId), "Property is not nullable for class EditUserOption.");

            // Optional fields may be left out entirely. If they are present, they must not be
            // null, so sending null cannot mean "clear this field".
            if (active.IsSet && active.Value == null)
                throw new ArgumentNullException(nameof(active), "Property is not nullable for class EditUserOption.");

            if (admin.IsSet && admin.Value == null)
                throw new ArgumentNullException(nameof(admin), "Property is not nullable for class EditUserOption.");

            if (allowCreateOrganization.IsSet && allowCreateOrganization.Value == null)
                throw new ArgumentNullException(nameof(allowCreateOrganization), "Property is not nullable for class EditUserOption.");

            if (allowGitHook.IsSet && allowGitHook.Value == null)
                throw new ArgumentNullException(nameof(allowGitHook), "Property is not nullable for class EditUserOption.");

            if (allowImportLocal.IsSet && allowImportLocal.Value == null)
                throw new ArgumentNullException(nameof(allowImportLocal), "Property is not nullable for class EditUserOption.");

            if (description.IsSet && description.Value == null)
                throw new ArgumentNullException(nameof(description), "Property is not nullable for class EditUserOption.");

            if (email.IsSet && email.Value == null)
                throw new ArgumentNullException(nameof(email), "Property is not nullable for class EditUserOption.");

            if (fullName.IsSet && fullName.Value == null)
                throw new ArgumentNullException(nameof(fullName), "Property is not nullable for class EditUserOption.");

            if (location.IsSet && location.Value == null)
                throw new ArgumentNullException(nameof(location), "Property is not nullable for class EditUserOption.");

            if (maxRepoCreation.IsSet && maxRepoCreation.Value == null)
                throw new ArgumentNullException(nameof(maxRepoCreation), "Property is not nullable for class EditUserOption.");

            if (mustChangePassword.IsSet && mustChangePassword.Value == null)
                throw new ArgumentNullException(nameof(mustChangePassword), "Property is not nullable for class EditUserOption.");

            if (password.IsSet && password.Value == null)
                throw new ArgumentNullException(nameof(password), "Property is not nullable for class EditUserOption.");

            if (prohibitLogin.IsSet && prohibitLogin.Value == null)
                throw new ArgumentNullException(nameof(prohibitLogin), "Property is not nullable for class EditUserOption.");

            if (restricted.IsSet && restricted.Value == null)
                throw new ArgumentNullException(nameof(restricted), "Property is not nullable for class EditUserOption.");

            if (visibility.IsSet && visibility.Value == null)
                throw new ArgumentNullException(nameof(visibility), "Property is not nullable for class EditUserOption.");

            if (website.IsSet && website.Value == null)
                throw new ArgumentNullException(nameof(website), "Property is not nullable for class EditUserOption.");

            // Both required values were proven set and non-null above, so these unwraps cannot
            // fail. Optional fields are passed on as Options so that unset ones stay unset when
            // written back.
            return new EditUserOption(loginName.Value!, sourceId.Value!.Value!, active, admin, allowCreateOrganization, allowGitHook, allowImportLocal, description, email, fullName, location, maxRepoCreation, mustChangePassword, password, prohibitLogin, restricted, visibility, website);
        }

        /// <summary>
        /// Serializes a <see cref="EditUserOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editUserOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, EditUserOption editUserOption, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();
            // WriteProperties writes no braces of its own. This lets it also add these fields to
            // an object that is already open.
            WriteProperties(writer, editUserOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="EditUserOption"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editUserOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, EditUserOption editUserOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // All null checks run before the first property is written. A failure writes no
            // property, but the opening brace from Write has already been emitted.
            if (editUserOption.LoginName == null)
                throw new ArgumentNullException(nameof(editUserOption.LoginName), "Property is required for class EditUserOption.");

            // A string Option that is set must hold a value. Otherwise WriteString would emit a
            // JSON null, and Read rejects that for this type.
            if (editUserOption.DescriptionOption.IsSet && editUserOption.Description == null)
                throw new ArgumentNullException(nameof(editUserOption.Description), "Property is required for class EditUserOption.");

            if (editUserOption.EmailOption.IsSet && editUserOption.Email == null)
                throw new ArgumentNullException(nameof(editUserOption.Email), "Property is required for class EditUserOption.");

            if (editUserOption.FullNameOption.IsSet && editUserOption.FullName == null)
                throw new ArgumentNullException(nameof(editUserOption.FullName), "Property is required for class EditUserOption.");

            if (editUserOption.LocationOption.IsSet && editUserOption.Location == null)
                throw new ArgumentNullException(nameof(editUserOption.Location), "Property is required for class EditUserOption.");

            if (editUserOption.PasswordOption.IsSet && editUserOption.Password == null)
                throw new ArgumentNullException(nameof(editUserOption.Password), "Property is required for class EditUserOption.");

            if (editUserOption.VisibilityOption.IsSet && editUserOption.Visibility == null)
                throw new ArgumentNullException(nameof(editUserOption.Visibility), "Property is required for class EditUserOption.");

            if (editUserOption.WebsiteOption.IsSet && editUserOption.Website == null)
                throw new ArgumentNullException(nameof(editUserOption.Website), "Property is required for class EditUserOption.");

            // login_name is always written first. Property order carries no meaning for Read,
            // which matches on names.
            writer.WriteString("login_name", editUserOption.LoginName);

            // source_id is always written, even when it is zero.
            writer.WriteNumber("source_id", editUserOption.SourceId!);

            // Flags and numbers are written only when set. A set Option holding null would throw
            // InvalidOperationException at .Value, because these fields have no null check above.
            if (editUserOption.ActiveOption.IsSet)
                writer.WriteBoolean("active", editUserOption.ActiveOption.Value!.Value);

            if (editUserOption.AdminOption.IsSet)
                writer.WriteBoolean("admin", editUserOption.AdminOption.Value!.Value);

            if (editUserOption.AllowCreateOrganizationOption.IsSet)
                writer.WriteBoolean("allow_create_organization", editUserOption.AllowCreateOrganizationOption.Value!.Value);

            if (editUserOption.AllowGitHookOption.IsSet)
                writer.WriteBoolean("allow_git_hook", editUserOption.AllowGitHookOption.Value!.Value);

            if (editUserOption.AllowImportLocalOption.IsSet)
                writer.WriteBoolean("allow_import_local", editUserOption.AllowImportLocalOption.Value!.Value);

            // Unset strings are left out rather than written as null. This keeps the output
            // acceptable to Read, which treats an explicit null as an error.
            if (editUserOption.DescriptionOption.IsSet)
                writer.WriteString("description", editUserOption.Description);

            if (editUserOption.EmailOption.IsSet)
                writer.WriteString("email", editUserOption.Email);

            if (editUserOption.FullNameOption.IsSet)
                writer.WriteString("full_name", editUserOption.FullName);

            if (editUserOption.LocationOption.IsSet)
                writer.WriteString("location", editUserOption.Location);

            // Written as a JSON number, so Read gets it back through GetInt64 unchanged.
            if (editUserOption.MaxRepoCreationOption.IsSet)
                writer.WriteNumber("max_repo_creation", editUserOption.MaxRepoCreationOption.Value!.Value);

            if (editUserOption.MustChangePasswordOption.IsSet)
                writer.WriteBoolean("must_change_password", editUserOption.MustChangePasswordOption.Value!.Value);

            if (editUserOption.PasswordOption.IsSet)
                writer.WriteString("password", editUserOption.Password);

            if (editUserOption.ProhibitLoginOption.IsSet)
                writer.WriteBoolean("prohibit_login", editUserOption.ProhibitLoginOption.Value!.Value);

            if (editUserOption.RestrictedOption.IsSet)
                writer.WriteBoolean("restricted", editUserOption.RestrictedOption.Value!.Value);

            if (editUserOption.VisibilityOption.IsSet)
                writer.WriteString("visibility", editUserOption.Visibility);

            if (editUserOption.WebsiteOption.IsSet)
                writer.WriteString("website", editUserOption.Website);
        }
    }
}
