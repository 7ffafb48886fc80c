/*
 * Models a request to create a user and converts it to and from JSON. Email and Username are plain
 * required strings; every other field sits in a Client.Option, so that "never given" can be told
 * apart from "given". The plain property setters wrap any value in a new Option, which marks the
 * field as given even when the value is null. Read walks the tokens of one object and collects
 * known property names into local Options. It then enforces the required and non-null rules and
 * builds the model through the constructor. Write always emits email and username, and emits each
 * optional field only when its Option reports IsSet.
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
/// CreateUserOption create user options
/// </summary>
public partial class CreateUserOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateUserOption" /> class.
    /// </summary>
    /// <param name="email">email</param>
    /// <param name="username">username</param>
    /// <param name="fullName">fullName</param>
    /// <param name="loginName">loginName</param>
    /// <param name="mustChangePassword">mustChangePassword</param>
    /// <param name="password">password</param>
    /// <param name="restricted">restricted</param>
    /// <param name="sourceId">sourceId</param>
    /// <param name="visibility">visibility</param>
    [JsonConstructor]
    public CreateUserOption(string email, string username, Client.Option<string> fullName = default, Client.Option<string> loginName = default, Client.Option<bool?> mustChangePassword = default, Client.Option<string> password = default, Client.Option<bool?> restricted = default, Client.Option<long?> sourceId = default, Client.Option<string> visibility = default)
    {
        // The required strings are stored directly, while each optional Option is kept exactly as
        // passed. An omitted argument therefore stays in its default state, and WriteProperties
        // checks IsSet to leave such fields out of the JSON.
        Email = email;
        Username = username;
        FullNameOption = fullName;
        LoginNameOption = loginName;
        MustChangePasswordOption = mustChangePassword;
        PasswordOption = password;
        RestrictedOption = restricted;
        SourceIdOption = sourceId;
        VisibilityOption = visibility;
    }

    /// <summary>
    /// Gets or Sets Email
    /// </summary>
    [JsonPropertyName("email")]
    public string Email { get; set; }

    /// <summary>
    /// Gets or Sets Username
    /// </summary>
    [JsonPropertyName("username")]
    public string Username { get; set; }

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
    /// Used to track the state of LoginName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> LoginNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets LoginName
    /// </summary>
    [JsonPropertyName("login_name")]
    public string LoginName { get { return this.LoginNameOption; } set { this.LoginNameOption = new(value); } }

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
    /// Used to track the state of SourceId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> SourceIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets SourceId
    /// </summary>
    [JsonPropertyName("source_id")]
    public long? SourceId { get { return this.SourceIdOption; } set { this.SourceIdOption = new(value); } }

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
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Every field is printed, including Password, whenever it holds a value. A null value
        // prints as nothing after its label.
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateUserOption {\n");
        sb.Append("  Email: ").Append(Email).Append("\n");
        sb.Append("  Username: ").Append(Username).Append("\n");
        sb.Append("  FullName: ").Append(FullName).Append("\n");
        sb.Append("  LoginName: ").Append(LoginName).Append("\n");
        sb.Append("  MustChangePassword: ").Append(MustChangePassword).Append("\n");
        sb.Append("  Password: ").Append(Password).Append("\n");
        sb.Append("  Restricted: ").Append(Restricted).Append("\n");
        sb.Append("  SourceId: ").Append(SourceId).Append("\n");
        sb.Append("  Visibility: ").Append(Visibility).Append("\n");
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
        // The sequence this returns is always empty, so DataAnnotations validation adds no rules
        // of its own; the required and non-null checks live only in the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateUserOption" />
/// </summary>
public class CreateUserOptionJsonConverter : JsonConverter<CreateUserOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateUserOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateUserOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token anchors two checks in the loop: which closing token ends
        // the read, and which property names count as top-level.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Read must be entered positioned on the opening token of the value; a scalar or a bare
        // property name is rejected here with JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // This token is remembered so that the loop stops only at the matching end token,
        // EndObject for an object or EndArray for an array.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // The checks after the loop rely on a default Option reporting IsSet as false, which is
        // how "property absent" is detected.
        Client.Option<string> email = default;
        Client.Option<string> username = default;
        Client.Option<string> fullName = default;
        Client.Option<string> loginName = default;
        Client.Option<bool?> mustChangePassword = default;
        Client.Option<string> password = default;
        Client.Option<bool?> restricted = default;
        Client.Option<long?> sourceId = default;
        Client.Option<string> visibility = default;

        // The loop exits at the matching end token, or when the reader runs out of data; in the
        // second case any missing required field surfaces through the checks below.
        while (utf8JsonReader.Read())
        {
            // Nested objects close at a deeper level, so only the EndObject at the starting depth
            // ends the read. For example, starting at depth 0, an inner object's EndObject sits at
            // depth 1 and is passed over.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names one level below the start are used. If the object begins at depth 0, its
            // own names are at depth 1, while names inside a nested value are at depth 2 or more
            // and are skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // This moves the reader from the property name onto its value token, which the
                // switch then reads.
                utf8JsonReader.Read();

                // Names are matched exactly and case-sensitively. If a name appears twice, the
                // later value overwrites the earlier one.
                switch (propertyName)
                {
                    case "email":
                        // GetString returns null for a JSON null token, which still yields a set
                        // Option; the non-null check after the loop rejects it. A non-string token
                        // makes GetString throw instead.
                        email = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "username":
                        username = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "full_name":
                        fullName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "login_name":
                        loginName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "must_change_password":
                        // A JSON null is kept as a set Option holding null so the check below can
                        // reject it; any token other than true, false or null makes GetBoolean
                        // throw.
                        mustChangePassword = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "password":
                        password = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "restricted":
                        restricted = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "source_id":
                        // GetInt64 throws if the number is not an integer or does not fit in a
                        // long, for example 1.5.
                        sourceId = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "visibility":
                        visibility = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown properties are ignored. If their value is an object or array, its
                    // inner tokens are deeper than one level and are passed over by the depth
                    // checks above.
                    default:
                        break;
                }
            }
        }

        // An absent required field raises ArgumentException rather than JsonException, so callers
        // that catch only JSON errors will not see it.
        if (!email.IsSet)
            throw new ArgumentException("Property is required for class CreateUserOption.", nameof(email));

        if (!username.IsSet)
            throw new ArgumentException("Property is required for class CreateUserOption.", nameof(username));

        // At this point email is known to be set, so this check amounts to rejecting an explicit
        // JSON null.
        if (email.IsSet && email.Value == null)
            throw new ArgumentNullException(nameof(email), "Property is not nullable for class CreateUserOption.");

        if (username.IsSet && username.Value == null)
            throw new ArgumentNullException(nameof(username), "Property is not nullable for class CreateUserOption.");

        if (fullName.IsSet && fullName.Value == null)
            throw new ArgumentNullException(nameof(fullName), "Property is not nullable for class CreateUserOption.");

        if (loginName.IsSet && loginName.Value == null)
            throw new ArgumentNullException(nameof(loginName), "Property is not nullable for class CreateUserOption.");

        // Optional fields may be left out, but if present they must not be null. For example,
        // "restricted": null fails here, while leaving restricted out passes.
        if (mustChangePassword.IsSet && mustChangePassword.Value == null)
            throw new ArgumentNullException(nameof(mustChangePassword), "Property is not nullable for class CreateUserOption.");

        if (password.IsSet && password.Value == null)
            throw new ArgumentNullException(nameof(password), "Property is not nullable for class CreateUserOption.");

        if (restricted.IsSet && restricted.Value == null)
            throw new ArgumentNullException(nameof(restricted), "Property is not nullable for class CreateUserOption.");

        if (sourceId.IsSet && sourceId.Value == null)
            throw new ArgumentNullException(nameof(sourceId), "Property is not nullable for class CreateUserOption.");

        if (visibility.IsSet && visibility.Value == null)
            throw new ArgumentNullException(nameof(visibility), "Property is not nullable for class CreateUserOption.");

        // The required values are unwrapped to plain strings. The optional Options are passed
        // through unchanged, so fields absent from the input stay unset and are omitted again when
        // the model is written.
        return new CreateUserOption(email.Value!, username.Value!, fullName, loginName, mustChangePassword, password, restricted, sourceId, visibility);
    }

    /// <summary>
    /// Serializes a <see cref="CreateUserOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createUserOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateUserOption createUserOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write supplies only the enclosing braces. WriteProperties writes just the members, so it
        // can also add them into an object a caller has already started.
        writer.WriteStartObject();

        // If a check inside WriteProperties throws, the opening brace has already been written to
        // the writer.
        WriteProperties(writer, createUserOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateUserOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createUserOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateUserOption createUserOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before the first property is written, so a failure here leaves no
        // partial members behind.
        if (createUserOption.Email == null)
            throw new ArgumentNullException(nameof(createUserOption.Email), "Property is required for class CreateUserOption.");

        if (createUserOption.Username == null)
            throw new ArgumentNullException(nameof(createUserOption.Username), "Property is required for class CreateUserOption.");

        // A string option that was set to null, for instance through the FullName setter, is
        // refused here rather than written as a JSON null.
        if (createUserOption.FullNameOption.IsSet && createUserOption.FullName == null)
            throw new ArgumentNullException(nameof(createUserOption.FullName), "Property is required for class CreateUserOption.");

        if (createUserOption.LoginNameOption.IsSet && createUserOption.LoginName == null)
            throw new ArgumentNullException(nameof(createUserOption.LoginName), "Property is required for class CreateUserOption.");

        if (createUserOption.PasswordOption.IsSet && createUserOption.Password == null)
            throw new ArgumentNullException(nameof(createUserOption.Password), "Property is required for class CreateUserOption.");

        if (createUserOption.VisibilityOption.IsSet && createUserOption.Visibility == null)
            throw new ArgumentNullException(nameof(createUserOption.Visibility), "Property is required for class CreateUserOption.");

        // Email and username are written unconditionally; the checks above guarantee they are not
        // null.
        writer.WriteString("email", createUserOption.Email);

        writer.WriteString("username", createUserOption.Username);

        if (createUserOption.FullNameOption.IsSet)
            writer.WriteString("full_name", createUserOption.FullName);

        if (createUserOption.LoginNameOption.IsSet)
            writer.WriteString("login_name", createUserOption.LoginName);

        // The Option and then the nullable are unwrapped to a plain bool. Values that come from
        // Read are never null here, because Read rejects a set null.
        if (createUserOption.MustChangePasswordOption.IsSet)
            writer.WriteBoolean("must_change_password", createUserOption.MustChangePasswordOption.Value!.Value);

        if (createUserOption.PasswordOption.IsSet)
            writer.WriteString("password", createUserOption.Password);

        if (createUserOption.RestrictedOption.IsSet)
            writer.WriteBoolean("restricted", createUserOption.RestrictedOption.Value!.Value);

        // The id is written as a JSON number, matching the GetInt64 read in Read.
        if (createUserOption.SourceIdOption.IsSet)
            writer.WriteNumber("source_id", createUserOption.SourceIdOption.Value!.Value);

        // Visibility is written only when set, so a model built without it produces JSON without a
        // visibility member.
        if (createUserOption.VisibilityOption.IsSet)
            writer.WriteString("visibility", createUserOption.Visibility);
    }
}
