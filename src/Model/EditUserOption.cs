/*
 * Holds a set of user settings to exchange as JSON: a login name and a numeric source id that are
 * always present, and sixteen optional settings, each kept in a Client.Option that records whether
 * it was given at all. EditUserOptionJsonConverter.Read walks one JSON object and gathers the
 * known snake_case keys into Option locals. It rejects a missing required key or any explicit
 * null, then builds the object through the constructor. Write emits the two required keys and then
 * only the optional ones marked as set, so an omitted setting stays omitted on a round trip.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// EditUserOption edit user options
    /// </summary>
    public partial class EditUserOption : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditUserOption" /> class.
        /// </summary>
        /// <param name="loginName">loginName</param>
        /// <param name="sourceId">sourceId</param>
        /// <param name="active">active</param>
        /// <param name="admin">admin</param>
        /// <param name="allowCreateOrganization">allowCreateOrganization</param>
        /// <param name="allowGitHook">allowGitHook</param>
        /// <param name="allowImportLocal">allowImportLocal</param>
        /// <param name="description">description</param>
        /// <param name="email">email</param>
        /// <param name="fullName">fullName</param>
        /// <param name="location">location</param>
        /// <param name="maxRepoCreation">maxRepoCreation</param>
        /// <param name="mustChangePassword">mustChangePassword</param>
        /// <param name="password">password</param>
        /// <param name="prohibitLogin">prohibitLogin</param>
        /// <param name="restricted">restricted</param>
        /// <param name="visibility">visibility</param>
        /// <param name="website">website</param>
        [JsonConstructor]
        public EditUserOption(string loginName, long sourceId, Client.Option<bool?> active = default, Client.Option<bool?> admin = default, Client.Option<bool?> allowCreateOrganization = default, Client.Option<bool?> allowGitHook = default, Client.Option<bool?> allowImportLocal = default, Client.Option<string> description = default, Client.Option<string> email = default, Client.Option<string> fullName = default, Client.Option<string> location = default, Client.Option<long?> maxRepoCreation = default, Client.Option<bool?> mustChangePassword = default, Client.Option<string> password = default, Client.Option<bool?> prohibitLogin = default, Client.Option<bool?> restricted = default, Client.Option<string> visibility = default, Client.Option<string> website = default)
        {
            // The two required values are stored directly, with no Option wrapper, so they have no
            // unset state; LoginName is not checked for null here, and a null only fails later in
            // WriteProperties.
            LoginName = loginName;
            SourceId = sourceId;
            // Each optional parameter defaults to a default Option, which the converter's IsSet
            // checks treat as absent, so any argument a caller leaves out is later skipped by
            // WriteProperties. Assigning through a public property such as Admin wraps the value
            // in a new Option, so even assigning null marks it as set, and serialization then
            // throws for it.
            ActiveOption = active;
            AdminOption = admin;
            AllowCreateOrganizationOption = allowCreateOrganization;
            AllowGitHookOption = allowGitHook;
            AllowImportLocalOption = allowImportLocal;
            DescriptionOption = description;
            EmailOption = email;
            FullNameOption = fullName;
            LocationOption = location;
            MaxRepoCreationOption = maxRepoCreation;
            MustChangePasswordOption = mustChangePassword;
            PasswordOption = password;
            ProhibitLoginOption = prohibitLogin;
            RestrictedOption = restricted;
            VisibilityOption = visibility;
            WebsiteOption = website;
        }

        /// <summary>
        /// Gets or Sets LoginName
        /// </summary>
        [JsonPropertyName("login_name")]
        public string LoginName { get; set; }

        /// <summary>
        /// Gets or Sets SourceId
        /// </summary>
        [JsonPropertyName("source_id")]
        public long SourceId { get; set; }

        /// <summary>
        /// Used to track the state of Active
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> ActiveOption { get; private set; }

        /// <summary>
        /// Gets or Sets Active
        /// </summary>
        [JsonPropertyName("active")]
        public bool? Active { get { return this.ActiveOption; } set { this.ActiveOption = new(value); } }

        /// <summary>
        /// Used to track the state of Admin
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> AdminOption { get; private set; }

        /// <summary>
        /// Gets or Sets Admin
        /// </summary>
        [JsonPropertyName("admin")]
        public bool? Admin { get { return this.AdminOption; } set { this.AdminOption = new(value); } }

        /// <summary>
        /// Used to track the state of AllowCreateOrganization
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> AllowCreateOrganizationOption { get; private set; }

        /// <summary>
        /// Gets or Sets AllowCreateOrganization
        /// </summary>
        [JsonPropertyName("allow_create_organization")]
        public bool? AllowCreateOrganization { get { return this.AllowCreateOrganizationOption; } set { this.AllowCreateOrganizationOption = new(value); } }

        /// <summary>
        /// Used to track the state of AllowGitHook
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> AllowGitHookOption { get; private set; }

        /// <summary>
        /// Gets or Sets AllowGitHook
        /// </summary>
        [JsonPropertyName("allow_git_hook")]
        public bool? AllowGitHook { get { return this.AllowGitHookOption; } set { this.AllowGitHookOption = new(value); } }

        /// <summary>
        /// Used to track the state of AllowImportLocal
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> AllowImportLocalOption { get; private set; }

        /// <summary>
        /// Gets or Sets AllowImportLocal
        /// </summary>
        [JsonPropertyName("allow_import_local")]
        public bool? AllowImportLocal { get { return this.AllowImportLocalOption; } set { this.AllowImportLocalOption = new(value); } }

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
        /// Used to track the state of MaxRepoCreation
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<long?> MaxRepoCreationOption { get; private set; }

        /// <summary>
        /// Gets or Sets MaxRepoCreation
        /// </summary>
        [JsonPropertyName("max_repo_creation")]
        public long? MaxRepoCreation { get { return this.MaxRepoCreationOption; } set { this.MaxRepoCreationOption = new(value); } }

        /// <summary>
        /// Used to track the state of MustChangePassword
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> MustChangePasswordOption { get; private set; }

        /// <summary>
        /// Gets or Sets MustChangePassword
        /// </summary>
        [JsonPropertyName("must_change_password")]
        public bool? MustChangePassword { get { return this.MustChangePasswordOption; } set { this.MustChangePasswordOption = new(value); } }

        /// <summary>
        /// Used to track the state of Password
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<string> PasswordOption { get; private set; }

        /// <summary>
        /// Gets or Sets Password
        /// </summary>
        [JsonPropertyName("password")]
        public string Password { get { return this.PasswordOption; } set { this.PasswordOption = new(value); } }

        /// <summary>
        /// Used to track the state of ProhibitLogin
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> ProhibitLoginOption { get; private set; }

        /// <summary>
        /// Gets or Sets ProhibitLogin
        /// </summary>
        [JsonPropertyName("prohibit_login")]
        public bool? ProhibitLogin { get { return this.ProhibitLoginOption; } set { this.ProhibitLoginOption = new(value); } }

        /// <summary>
        /// Used to track the state of Restricted
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> RestrictedOption { get; private set; }

        /// <summary>
        /// Gets or Sets Restricted
        /// </summary>
        [JsonPropertyName("restricted")]
        public bool? Restricted { get { return this.RestrictedOption; } set { this.RestrictedOption = new(value); } }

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
            // Builds a multi-line dump of all eighteen properties, one "Name: value" line each, in
            // declaration order. Optional values are read through their property getters with no
            // IsSet check, and a null value appends nothing after the colon.
            StringBuilder sb = new StringBuilder();
            sb.Append("class EditUserOption {\n");
            sb.Append("  LoginName: ").Append(LoginName).Append("\n");
            sb.Append("  SourceId: ").Append(SourceId).Append("\n");
            // Active is a bool?, so a non-null value is boxed and appended through its ToString,
            // giving "  Active: True" or "  Active: False".
            sb.Append("  Active: ").Append(Active).Append("\n");
            sb.Append("  Admin: ").Append(Admin).Append("\n");
            sb.Append("  AllowCreateOrganization: ").Append(AllowCreateOrganization).Append("\n");
            sb.Append("  AllowGitHook: ").Append(AllowGitHook).Append("\n");
            sb.Append("  AllowImportLocal: ").Append(AllowImportLocal).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  Email: ").Append(Email).Append("\n");
            sb.Append("  FullName: ").Append(FullName).Append("\n");
            sb.Append("  Location: ").Append(Location).Append("\n");
            sb.Append("  MaxRepoCreation: ").Append(MaxRepoCreation).Append("\n");
            sb.Append("  MustChangePassword: ").Append(MustChangePassword).Append("\n");
            sb.Append("  Password: ").Append(Password).Append("\n");
            sb.Append("  ProhibitLogin: ").Append(ProhibitLogin).Append("\n");
            sb.Append("  Restricted: ").Append(Restricted).Append("\n");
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
            // No rule is checked: the iterator yields no results, so IValidatableObject validation
            // always succeeds for this type, and the required and non-null rules are enforced only
            // by the converter.
            yield break;
        }
    }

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
            // Depth of the opening token, used below both to find the matching closing token and
            // to accept only property names exactly one level inside it, so keys of nested objects
            // are ignored.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The reader must be positioned on the value's first token; anything else, such as a
            // bare string or number, raises JsonException before any key is read.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // Recorded so the loop knows whether to stop at EndObject or EndArray. When the value
            // opens with an array, no property name sits exactly one level below it, because
            // objects inside the array put their keys two levels down, so nothing is collected and
            // the required-key check below throws.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // One Option per key, all starting in the default state that the IsSet checks below
            // treat as absent. sourceId is held as long? although the model stores a plain long,
            // so that a JSON null can reach the non-null check instead of failing inside GetInt64.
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

            // Advances one token per iteration until this value's closing token, so the value
            // tokens of unknown keys, including whole nested objects or arrays, are stepped
            // through here without being mapped.
            while (utf8JsonReader.Read())
            {
                // Stops only at the closing brace at the starting depth; a nested object's closing
                // brace is deeper and does not end the loop. Example: in {"a":{"b":1}} the inner }
                // is at depth 1 and the outer } at depth 0, so only the outer one breaks.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // The array form ends at its own closing bracket at the starting depth, without
                // having gathered any key.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only keys directly inside the starting object are handled: with the object
                // opened at depth 0 its keys are at depth 1, while keys of a nested object are at
                // depth 2 and fail this test.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    // GetString on a PropertyName token returns the key text with any JSON escapes
                    // already resolved.
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the key onto its value token, which the matching case then reads;
                    // for a value that is itself an object or array, this leaves the reader on its
                    // start token and the outer loop walks the rest.
                    utf8JsonReader.Read();

                    // Key matching is exact and case-sensitive, as with any C# string switch. A
                    // key that appears twice overwrites the earlier Option, so the last occurrence
                    // wins.
                    switch (propertyName)
                    {
                        case "login_name":
                            // GetString returns null for a JSON null, giving a set Option holding
                            // null, which the non-null check below rejects; a number or boolean
                            // here makes GetString throw InvalidOperationException.
                            loginName = new Option<string>(utf8JsonReader.GetString());
                            break;
                        case "source_id":
                            // A JSON null is turned into a null long? instead of being passed to
                            // GetInt64, which throws on a Null token; a number with a fraction or
                            // outside the long range makes GetInt64 throw FormatException.
                            sourceId = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "active":
                            // Same null handling as source_id: null gives a set Option holding
                            // null, true or false gives the bool, and a string or number such as
                            // "true" or 1 makes GetBoolean throw InvalidOperationException.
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
                            // Follows the same rule as source_id, e.g. 10 gives a set Option
                            // holding 10 and null gives a set Option holding null.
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
                        // Unrecognised keys are dropped; their values are skipped by the outer
                        // loop, so extra keys never cause an error.
                        default:
                            break;
                    }
                }
            }

            // Presence of the two required keys is checked before nullness, so a missing key gives
            // ArgumentException and a key given as null gives ArgumentNullException. Example:
            // {"login_name":"x"} fails here on sourceId, reported with "sourceId" as the parameter
            // name.
            if (!loginName.IsSet)
                throw new ArgumentException("Property is required for class EditUserOption.", nameof(loginName));

            if (!sourceId.IsSet)
                throw new ArgumentException("Property is required for class EditUserOption.", nameof(sourceId));

            // From here on, every key that was present must carry a non-null value, while absent
            // optional keys pass. Example: {"login_name":"x","source_id":5,"admin":null} gets past
            // both presence checks and throws at the admin check.
            if (loginName.IsSet && loginName.Value == null)
                throw new ArgumentNullException(nameof(loginName), "Property is not nullable for class EditUserOption.");

            // This check is what lets the final constructor call unwrap sourceId.Value.Value to a
            // plain long without a further null guard.
            if (sourceId.IsSet && sourceId.Value == null)
                throw new ArgumentNullException(nameof(sourceId), "Property is not nullable for class EditUserOption.");

            // The checks run in declaration order, so when several keys are null the first one
            // listed here is the one reported.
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

            // String keys follow the same rule: an empty string passes, and only a JSON null is
            // refused.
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

            // Required values are unwrapped to a plain string and long, while the sixteen optional
            // Options are handed over unchanged, so absent keys stay unset on the new object and
            // WriteProperties omits them again; a key given as false or 0 stays set and is written
            // back.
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
            // Writes the braces around the property list; WriteProperties writes no braces itself,
            // so it can also be called into an object that is already open.
            writer.WriteStartObject();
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
            // All null checks run before the first property is written, so a failing instance gets
            // no keys from this method, though Write has already emitted the opening brace.
            // LoginName must be non-null whether or not it was ever assigned.
            if (editUserOption.LoginName == null)
                throw new ArgumentNullException(nameof(editUserOption.LoginName), "Property is required for class EditUserOption.");

            // An optional string that was set, even to null through its property setter, must hold
            // a value, while an unset one is skipped. Example: assigning Description = null marks
            // it set and makes this check throw.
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

            // The two required keys always come first, followed by the set optional keys in
            // declaration order.
            writer.WriteString("login_name", editUserOption.LoginName);

            // SourceId is a plain long and is always written as a JSON number, whatever value the
            // constructor or setter gave it.
            writer.WriteNumber("source_id", editUserOption.SourceId!);

            // Boolean and numeric options are unwrapped with .Value; one set to null throws
            // InvalidOperationException here, after the earlier keys are already written. Unset
            // ones are left out of the output entirely.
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

            if (editUserOption.DescriptionOption.IsSet)
                writer.WriteString("description", editUserOption.Description);

            if (editUserOption.EmailOption.IsSet)
                writer.WriteString("email", editUserOption.Email);

            if (editUserOption.FullNameOption.IsSet)
                writer.WriteString("full_name", editUserOption.FullName);

            if (editUserOption.LocationOption.IsSet)
                writer.WriteString("location", editUserOption.Location);

            // Written as a JSON number: MaxRepoCreation = 0 is set and yields
            // "max_repo_creation":0, whereas never assigning it omits the key.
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

            // Example of the full output: an object with LoginName "a", SourceId 3 and only Admin
            // = true set serializes as {"login_name":"a","source_id":3,"admin":true}.
            if (editUserOption.WebsiteOption.IsSet)
                writer.WriteString("website", editUserOption.Website);
        }
    }
}
