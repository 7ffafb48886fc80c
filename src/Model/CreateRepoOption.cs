/*
 * Models the request body for creating a repository and converts it to and from JSON by hand. Each
 * optional field is held twice: an Option property records whether the field was ever assigned,
 * and a plain property wraps or unwraps that Option. Because the setter always builds a new
 * Option, assigning null still counts as set. CreateRepoOptionJsonConverter.Read walks the
 * reader's tokens into local Option variables, requires name, rejects any present field that is
 * null, and then calls the constructor. Write always emits name and emits each other field only
 * when its Option is set, mapping the two enums through their string helpers.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// CreateRepoOption options when creating a repository
/// </summary>
public partial class CreateRepoOption : IValidatableObject
{
    /// <summary>
    /// Defines ObjectFormatName
    /// </summary>
    public enum ObjectFormatNameEnum
    {
        /// <summary>
        /// Enum Sha1 for value: sha1
        /// </summary>
        Sha1 = 1,

        /// <summary>
        /// Enum Sha256 for value: sha256
        /// </summary>
        Sha256 = 2
    }

    /// <summary>
    /// Returns a <see cref="ObjectFormatNameEnum"/>
    /// </summary>
    public static ObjectFormatNameEnum ObjectFormatNameEnumFromString(string value)
    {
        // Matching uses string.Equals, which is ordinal and case-sensitive, so "SHA1" or " sha1"
        // fall through. A null value throws NullReferenceException, because Equals is called on
        // it.
        if (value.Equals("sha1"))
            return ObjectFormatNameEnum.Sha1;

        if (value.Equals("sha256"))
            return ObjectFormatNameEnum.Sha256;

        // Unknown text throws NotImplementedException here.
        // ObjectFormatNameEnumFromStringOrDefault returns null for the same input instead.
        throw new NotImplementedException($"Could not convert value to type ObjectFormatNameEnum: '{value}'");
    }

    /// <summary>
    /// Returns a <see cref="ObjectFormatNameEnum?"/>
    /// </summary>
    public static ObjectFormatNameEnum? ObjectFormatNameEnumFromStringOrDefault(string value)
    {
        // Uses the same ordinal comparisons as ObjectFormatNameEnumFromString. Read calls this
        // variant, so an unrecognised string becomes an Option holding null rather than an
        // immediate exception.
        if (value.Equals("sha1"))
            return ObjectFormatNameEnum.Sha1;

        if (value.Equals("sha256"))
            return ObjectFormatNameEnum.Sha256;

        // Example: "md5" matches neither branch and yields null. Read then rejects that value
        // through its not-nullable check on objectFormatName.
        return null;
    }

    /// <summary>
    /// Converts the <see cref="ObjectFormatNameEnum"/> to the json value
    /// </summary>
    public static string ObjectFormatNameEnumToJsonValue(ObjectFormatNameEnum? value)
    {
        // Takes a nullable argument. A null value matches neither comparison and reaches the
        // throw. So does any integer cast outside the two members, including 0, because the
        // members start at 1.
        if (value == ObjectFormatNameEnum.Sha1)
            return "sha1";

        if (value == ObjectFormatNameEnum.Sha256)
            return "sha256";

        // WriteProperties always passes a non-null value, so from there this throw is reached only
        // for an undefined member such as (ObjectFormatNameEnum)0.
        throw new NotImplementedException($"Value could not be handled: '{value}'");
    }

    /// <summary>
    /// Defines TrustModel
    /// </summary>
    public enum TrustModelEnum
    {
        /// <summary>
        /// Enum Default for value: default
        /// </summary>
        Default = 1,

        /// <summary>
        /// Enum Collaborator for value: collaborator
        /// </summary>
        Collaborator = 2,

        /// <summary>
        /// Enum Committer for value: committer
        /// </summary>
        Committer = 3,

        /// <summary>
        /// Enum Collaboratorcommitter for value: collaboratorcommitter
        /// </summary>
        Collaboratorcommitter = 4
    }

    /// <summary>
    /// Returns a <see cref="TrustModelEnum"/>
    /// </summary>
    public static TrustModelEnum TrustModelEnumFromString(string value)
    {
        // Uses four ordinal, case-sensitive comparisons. The strings mirror those written by
        // TrustModelEnumToJsonValue, so a value written there reads back to the same member. A
        // null value throws NullReferenceException from Equals.
        if (value.Equals("default"))
            return TrustModelEnum.Default;

        if (value.Equals("collaborator"))
            return TrustModelEnum.Collaborator;

        if (value.Equals("committer"))
            return TrustModelEnum.Committer;

        if (value.Equals("collaboratorcommitter"))
            return TrustModelEnum.Collaboratorcommitter;

        // Throws for anything not matched above, for example "Collaborator" with a capital C.
        throw new NotImplementedException($"Could not convert value to type TrustModelEnum: '{value}'");
    }

    /// <summary>
    /// Returns a <see cref="TrustModelEnum?"/>
    /// </summary>
    public static TrustModelEnum? TrustModelEnumFromStringOrDefault(string value)
    {
        // Returns null instead of throwing. This is the variant Read uses for trust_model.
        if (value.Equals("default"))
            return TrustModelEnum.Default;

        if (value.Equals("collaborator"))
            return TrustModelEnum.Collaborator;

        if (value.Equals("committer"))
            return TrustModelEnum.Committer;

        if (value.Equals("collaboratorcommitter"))
            return TrustModelEnum.Collaboratorcommitter;

        return null;
    }

    /// <summary>
    /// Converts the <see cref="TrustModelEnum"/> to the json value
    /// </summary>
    public static string TrustModelEnumToJsonValue(TrustModelEnum? value)
    {
        // Inverse of TrustModelEnumFromString: each member maps to its lower-case JSON text, for
        // example Collaboratorcommitter to "collaboratorcommitter".
        if (value == TrustModelEnum.Default)
            return "default";

        if (value == TrustModelEnum.Collaborator)
            return "collaborator";

        if (value == TrustModelEnum.Committer)
            return "committer";

        if (value == TrustModelEnum.Collaboratorcommitter)
            return "collaboratorcommitter";

        // Reached for null and for any number outside 1 to 4. default(TrustModelEnum) is 0, which
        // has no member, so it also lands here.
        throw new NotImplementedException($"Value could not be handled: '{value}'");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateRepoOption" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="autoInit">autoInit</param>
    /// <param name="defaultBranch">defaultBranch</param>
    /// <param name="description">description</param>
    /// <param name="gitignores">gitignores</param>
    /// <param name="issueLabels">issueLabels</param>
    /// <param name="license">license</param>
    /// <param name="objectFormatName">objectFormatName</param>
    /// <param name="varPrivate">varPrivate</param>
    /// <param name="readme">readme</param>
    /// <param name="template">template</param>
    /// <param name="trustModel">trustModel</param>
    [JsonConstructor]
    public CreateRepoOption(string name, Client.Option<bool?> autoInit = default, Client.Option<string> defaultBranch = default, Client.Option<string> description = default, Client.Option<string> gitignores = default, Client.Option<string> issueLabels = default, Client.Option<string> license = default, Client.Option<ObjectFormatNameEnum?> objectFormatName = default, Client.Option<bool?> varPrivate = default, Client.Option<string> readme = default, Client.Option<bool?> template = default, Client.Option<TrustModelEnum?> trustModel = default)
    {
        // Name is a plain string with no Option wrapper and no default, so every instance is built
        // with a name argument. Null is accepted here; WriteProperties is what rejects it.
        Name = name;
        // The remaining arguments are stored exactly as given. An Option left at default keeps its
        // unset state, and WriteProperties omits that field. Assigning through the matching plain
        // property later replaces the Option and marks the field set.
        AutoInitOption = autoInit;
        DefaultBranchOption = defaultBranch;
        DescriptionOption = description;
        GitignoresOption = gitignores;
        IssueLabelsOption = issueLabels;
        LicenseOption = license;
        ObjectFormatNameOption = objectFormatName;
        PrivateOption = varPrivate;
        ReadmeOption = readme;
        TemplateOption = template;
        TrustModelOption = trustModel;
    }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get; set; }

    /// <summary>
    /// Used to track the state of AutoInit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AutoInitOption { get; private set; }

    /// <summary>
    /// Gets or Sets AutoInit
    /// </summary>
    [JsonPropertyName("auto_init")]
    public bool? AutoInit { get { return this.AutoInitOption; } set { this.AutoInitOption = new(value); } }

    /// <summary>
    /// Used to track the state of DefaultBranch
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DefaultBranchOption { get; private set; }

    /// <summary>
    /// Gets or Sets DefaultBranch
    /// </summary>
    [JsonPropertyName("default_branch")]
    public string DefaultBranch { get { return this.DefaultBranchOption; } set { this.DefaultBranchOption = new(value); } }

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
    /// Used to track the state of Gitignores
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> GitignoresOption { get; private set; }

    /// <summary>
    /// Gets or Sets Gitignores
    /// </summary>
    [JsonPropertyName("gitignores")]
    public string Gitignores { get { return this.GitignoresOption; } set { this.GitignoresOption = new(value); } }

    /// <summary>
    /// Used to track the state of IssueLabels
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> IssueLabelsOption { get; private set; }

    /// <summary>
    /// Gets or Sets IssueLabels
    /// </summary>
    [JsonPropertyName("issue_labels")]
    public string IssueLabels { get { return this.IssueLabelsOption; } set { this.IssueLabelsOption = new(value); } }

    /// <summary>
    /// Used to track the state of License
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> LicenseOption { get; private set; }

    /// <summary>
    /// Gets or Sets License
    /// </summary>
    [JsonPropertyName("license")]
    public string License { get { return this.LicenseOption; } set { this.LicenseOption = new(value); } }

    /// <summary>
    /// Used to track the state of ObjectFormatName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<ObjectFormatNameEnum?> ObjectFormatNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets ObjectFormatName
    /// </summary>
    [JsonPropertyName("object_format_name")]
    public ObjectFormatNameEnum? ObjectFormatName { get { return this.ObjectFormatNameOption; } set { this.ObjectFormatNameOption = new(value); } }

    /// <summary>
    /// Used to track the state of Private
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> PrivateOption { get; private set; }

    /// <summary>
    /// Gets or Sets Private
    /// </summary>
    [JsonPropertyName("private")]
    public bool? Private { get { return this.PrivateOption; } set { this.PrivateOption = new(value); } }

    /// <summary>
    /// Used to track the state of Readme
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ReadmeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Readme
    /// </summary>
    [JsonPropertyName("readme")]
    public string Readme { get { return this.ReadmeOption; } set { this.ReadmeOption = new(value); } }

    /// <summary>
    /// Used to track the state of Template
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> TemplateOption { get; private set; }

    /// <summary>
    /// Gets or Sets Template
    /// </summary>
    [JsonPropertyName("template")]
    public bool? Template { get { return this.TemplateOption; } set { this.TemplateOption = new(value); } }

    /// <summary>
    /// Used to track the state of TrustModel
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<TrustModelEnum?> TrustModelOption { get; private set; }

    /// <summary>
    /// Gets or Sets TrustModel
    /// </summary>
    [JsonPropertyName("trust_model")]
    public TrustModelEnum? TrustModel { get { return this.TrustModelOption; } set { this.TrustModelOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Builds a readable listing of every field, one per line, for logging or debugging.
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateRepoOption {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        // Unset and null fields both append nothing after the label, so the listing cannot tell
        // them apart. Booleans print as True or False.
        sb.Append("  AutoInit: ").Append(AutoInit).Append("\n");
        sb.Append("  DefaultBranch: ").Append(DefaultBranch).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  Gitignores: ").Append(Gitignores).Append("\n");
        sb.Append("  IssueLabels: ").Append(IssueLabels).Append("\n");
        sb.Append("  License: ").Append(License).Append("\n");
        // Enums are appended by member name, so Sha256 prints as "Sha256" rather than the JSON
        // text "sha256".
        sb.Append("  ObjectFormatName: ").Append(ObjectFormatName).Append("\n");
        sb.Append("  Private: ").Append(Private).Append("\n");
        sb.Append("  Readme: ").Append(Readme).Append("\n");
        sb.Append("  Template: ").Append(Template).Append("\n");
        sb.Append("  TrustModel: ").Append(TrustModel).Append("\n");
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
        // Declares no validation rules. The enumeration yields no results, so DataAnnotations
        // validation reports every instance as valid, including one with a null Name.
        yield break;
    }
}

/// <summary>
/// System.Text.Json converter that reads and writes CreateRepoOption field by field, using the same
/// snake_case names as the JsonPropertyName attributes.
/// </summary>
public class CreateRepoOptionJsonConverter : JsonConverter<CreateRepoOption>
{
public override CreateRepoOption Read(ref Utf8JsonReader utf8JsonReader, System.Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
{
    // Depth of the opening token. The loop stops at the closing token on this same depth and only
    // reads property names exactly one level below it.
    var startingDepth = utf8JsonReader.CurrentDepth;

    // The reader must be positioned on the opening token when Read is called. A scalar or a
    // property-name token is rejected with JsonException.
    if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        throw new JsonException();

    // Remembered so the loop knows whether to stop on EndObject or EndArray. An array start is
    // accepted, but its elements have no property names at the child depth. Such input therefore
    // collects no fields and fails the name check.
    JsonTokenType startingTokenType = utf8JsonReader.TokenType;

    // Each field starts at default. Only a matching property in the JSON replaces it with a new
    // Option, which keeps absent fields distinct from fields sent as null.
    Option<string> name = default;
    Option<bool?> autoInit = default;
    Option<string> defaultBranch = default;
    Option<string> description = default;
    Option<string> gitignores = default;
    Option<string> issueLabels = default;
    Option<string> license = default;
    Option<CreateRepoOption.ObjectFormatNameEnum?> objectFormatName = default;
    Option<bool?> varPrivate = default;
    Option<string> readme = default;
    Option<bool?> template = default;
    Option<CreateRepoOption.TrustModelEnum?> trustModel = default;

    // If the input ends before the closing token, Read returns false and the loop ends. The checks
    // after the loop then still run on whatever was collected.
    while (utf8JsonReader.Read())
    {
        if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && startingDepth == utf8JsonReader.CurrentDepth)
            break;

        if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && startingDepth == utf8JsonReader.CurrentDepth)
            break;

        // Example: for {"name":"a","x":{"name":"b"}} entered at depth 0, the outer name sits at
        // depth 1 and is read. The inner name sits at depth 2 and is ignored, so name stays "a".
        if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && startingDepth == utf8JsonReader.CurrentDepth - 1)
        {
            // The switch below matches property names exactly and case-sensitively, so "Name" is
            // treated as an unknown property.
            var localVarJsonPropertyName = utf8JsonReader.GetString();
            // Advances from the property name to its value token. Each case reads that token
            // without moving the reader further.
            utf8JsonReader.Read();

            switch (localVarJsonPropertyName)
            {
                case "name":
                    // GetString returns null for a JSON null and throws InvalidOperationException
                    // for a non-string token such as a number. The ! only silences the nullable
                    // warning, so a null value reaches the checks after the loop.
                    name = new Option<string>(utf8JsonReader.GetString()!);
                    break;
                case "auto_init":
                    // A JSON null is stored as a set Option holding null, because GetBoolean would
                    // throw on a null token. The nullability check after the loop then rejects it
                    // with ArgumentNullException.
                    autoInit = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                    break;
                case "default_branch":
                    defaultBranch = new Option<string>(utf8JsonReader.GetString()!);
                    break;
                case "description":
                    description = new Option<string>(utf8JsonReader.GetString()!);
                    break;
                case "gitignores":
                    gitignores = new Option<string>(utf8JsonReader.GetString()!);
                    break;
                case "issue_labels":
                    issueLabels = new Option<string>(utf8JsonReader.GetString()!);
                    break;
                case "license":
                    license = new Option<string>(utf8JsonReader.GetString()!);
                    break;
                case "object_format_name":
                    // Enum fields handle null differently from string fields. A JSON null leaves
                    // the Option unset, so the field counts as absent. An unknown string is stored
                    // as a set Option holding null and fails later.
                    var localVarObjectFormatNameRawValue = utf8JsonReader.GetString();
                    if (localVarObjectFormatNameRawValue != null) 
                        objectFormatName = new Option<CreateRepoOption.ObjectFormatNameEnum?>(CreateRepoOption.ObjectFormatNameEnumFromStringOrDefault(localVarObjectFormatNameRawValue));
                    break;
                case "private":
                    // Same null handling as auto_init.
                    varPrivate = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                    break;
                case "readme":
                    readme = new Option<string>(utf8JsonReader.GetString()!);
                    break;
                case "template":
                    template = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                    break;
                case "trust_model":
                    // Same scheme as object_format_name, using the TrustModelEnum helpers.
                    var localVarTrustModelRawValue = utf8JsonReader.GetString();
                    if (localVarTrustModelRawValue != null) 
                        trustModel = new Option<CreateRepoOption.TrustModelEnum?>(CreateRepoOption.TrustModelEnumFromStringOrDefault(localVarTrustModelRawValue));
                    break;
                // Unknown properties are ignored. If such a value is an object or array, the loop
                // steps through its tokens, and the depth test keeps nested names from being read
                // as fields.
                default:
                    break;
            }
        }
    }

    // name is the only required field. A missing name throws ArgumentException, while every other
    // field may be absent.
    if (!name.IsSet)
        throw new ArgumentException("Property is required for class CreateRepoOption.", nameof(name));

    // From here on, any field that is present must not be null. Example:
    // {"name":"r","private":null} passes the check above but throws ArgumentNullException at the
    // varPrivate check.
    if (name.IsSet && name.Value == null)
        throw new ArgumentNullException(nameof(name), "Property is not nullable for class CreateRepoOption.");

    if (autoInit.IsSet && autoInit.Value == null)
        throw new ArgumentNullException(nameof(autoInit), "Property is not nullable for class CreateRepoOption.");

    if (defaultBranch.IsSet && defaultBranch.Value == null)
        throw new ArgumentNullException(nameof(defaultBranch), "Property is not nullable for class CreateRepoOption.");

    if (description.IsSet && description.Value == null)
        throw new ArgumentNullException(nameof(description), "Property is not nullable for class CreateRepoOption.");

    if (gitignores.IsSet && gitignores.Value == null)
        throw new ArgumentNullException(nameof(gitignores), "Property is not nullable for class CreateRepoOption.");

    if (issueLabels.IsSet && issueLabels.Value == null)
        throw new ArgumentNullException(nameof(issueLabels), "Property is not nullable for class CreateRepoOption.");

    if (license.IsSet && license.Value == null)
        throw new ArgumentNullException(nameof(license), "Property is not nullable for class CreateRepoOption.");

    // For the enum fields, only unrecognised strings reach this check, since a JSON null never set
    // the Option.
    if (objectFormatName.IsSet && objectFormatName.Value == null)
        throw new ArgumentNullException(nameof(objectFormatName), "Property is not nullable for class CreateRepoOption.");

    if (varPrivate.IsSet && varPrivate.Value == null)
        throw new ArgumentNullException(nameof(varPrivate), "Property is not nullable for class CreateRepoOption.");

    if (readme.IsSet && readme.Value == null)
        throw new ArgumentNullException(nameof(readme), "Property is not nullable for class CreateRepoOption.");

    if (template.IsSet && template.Value == null)
        throw new ArgumentNullException(nameof(template), "Property is not nullable for class CreateRepoOption.");

    if (trustModel.IsSet && trustModel.Value == null)
        throw new ArgumentNullException(nameof(trustModel), "Property is not nullable for class CreateRepoOption.");

    // The name is unwrapped, but the optional fields stay wrapped in their Options. This keeps the
    // record of which fields were present in the JSON, and Write relies on it.
    return new CreateRepoOption(name.Value!, autoInit, defaultBranch, description, gitignores, issueLabels, license, objectFormatName, varPrivate, readme, template, trustModel);
}

    /// <summary>
    /// Writes the CreateRepoOption to the json writer
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createRepoOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateRepoOption createRepoOption, JsonSerializerOptions jsonSerializerOptions)
{
    // Writes the surrounding braces itself and delegates the fields. WriteProperties therefore
    // emits only property pairs into an object that is already open.
    writer.WriteStartObject();
    
    WriteProperties(writer, createRepoOption, jsonSerializerOptions);
    writer.WriteEndObject();
}

/// <summary>
/// Serializes the properties of CreateRepoOption
/// </summary>
/// <param name="writer"></param>
/// <param name="createRepoOption"></param>
/// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateRepoOption createRepoOption, JsonSerializerOptions jsonSerializerOptions)
{
    // Name is checked unconditionally. Any string field that is set but null also throws here.
    // These checks run before the first property is written, so a failure leaves only the opening
    // brace from Write on the writer.
    if (createRepoOption.Name == null)
        throw new ArgumentNullException(nameof(createRepoOption.Name), "Property is required for class CreateRepoOption.");

    if (createRepoOption.DefaultBranchOption.IsSet && createRepoOption.DefaultBranch == null)
        throw new ArgumentNullException(nameof(createRepoOption.DefaultBranch), "Property is required for class CreateRepoOption.");

    if (createRepoOption.DescriptionOption.IsSet && createRepoOption.Description == null)
        throw new ArgumentNullException(nameof(createRepoOption.Description), "Property is required for class CreateRepoOption.");

    if (createRepoOption.GitignoresOption.IsSet && createRepoOption.Gitignores == null)
        throw new ArgumentNullException(nameof(createRepoOption.Gitignores), "Property is required for class CreateRepoOption.");

    if (createRepoOption.IssueLabelsOption.IsSet && createRepoOption.IssueLabels == null)
        throw new ArgumentNullException(nameof(createRepoOption.IssueLabels), "Property is required for class CreateRepoOption.");

    if (createRepoOption.LicenseOption.IsSet && createRepoOption.License == null)
        throw new ArgumentNullException(nameof(createRepoOption.License), "Property is required for class CreateRepoOption.");

    if (createRepoOption.ReadmeOption.IsSet && createRepoOption.Readme == null)
        throw new ArgumentNullException(nameof(createRepoOption.Readme), "Property is required for class CreateRepoOption.");

    // name is always written first. The optional fields follow in declaration order, each only
    // when its Option is set.
    writer.WriteString("name", createRepoOption.Name);

    // Unwraps the bool? with .Value, so a set AutoInitOption must hold true or false. Objects
    // produced by Read always satisfy this, because Read rejects a set null.
    if (createRepoOption.AutoInitOption.IsSet)
        writer.WriteBoolean("auto_init", createRepoOption.AutoInitOption.Value!.Value);

    // A string field set to null was already rejected above, so only non-null strings reach
    // WriteString here.
    if (createRepoOption.DefaultBranchOption.IsSet)
        writer.WriteString("default_branch", createRepoOption.DefaultBranch);

    if (createRepoOption.DescriptionOption.IsSet)
        writer.WriteString("description", createRepoOption.Description);

    if (createRepoOption.GitignoresOption.IsSet)
        writer.WriteString("gitignores", createRepoOption.Gitignores);

    if (createRepoOption.IssueLabelsOption.IsSet)
        writer.WriteString("issue_labels", createRepoOption.IssueLabels);

    if (createRepoOption.LicenseOption.IsSet)
        writer.WriteString("license", createRepoOption.License);

    if (createRepoOption.ObjectFormatNameOption.IsSet)
    {
        // ObjectFormatNameEnumToJsonValue writes the member as "sha1" or "sha256", the same text
        // Read accepts. An undefined enum number throws NotImplementedException inside that
        // helper.
        var objectFormatNameRawValue = CreateRepoOption.ObjectFormatNameEnumToJsonValue(createRepoOption.ObjectFormatNameOption.Value!.Value);
        writer.WriteString("object_format_name", objectFormatNameRawValue);
    }

    // Same bool unwrapping rule as auto_init.
    if (createRepoOption.PrivateOption.IsSet)
        writer.WriteBoolean("private", createRepoOption.PrivateOption.Value!.Value);

    if (createRepoOption.ReadmeOption.IsSet)
        writer.WriteString("readme", createRepoOption.Readme);

    if (createRepoOption.TemplateOption.IsSet)
        writer.WriteBoolean("template", createRepoOption.TemplateOption.Value!.Value);

    if (createRepoOption.TrustModelOption.IsSet)
    {
        // Same conversion for trust_model; for example, TrustModelEnum.Committer is written as
        // "committer".
        var trustModelRawValue = CreateRepoOption.TrustModelEnumToJsonValue(createRepoOption.TrustModelOption.Value!.Value);
        writer.WriteString("trust_model", trustModelRawValue);
    }
}
}
