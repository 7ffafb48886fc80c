/*
 * Models a team-edit request whose name is always sent and whose other fields are optional, and
 * converts it to and from JSON. A nested permission enum is mapped to and from its lowercase JSON
 * strings by three static helpers. The converter uses the lenient helper when parsing and the
 * strict one when serializing. Optional fields sit in Option wrappers so unassigned ones are
 * omitted on write, while the reader rejects a missing name and any field sent as JSON null.
 * Reading gathers values into local Options and passes them to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using System.ComponentModel;
using System.Text;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// EditTeamOption options for editing a team
/// </summary>
public partial class EditTeamOption : IValidatableObject
{
    /// <summary>
    /// Defines Permission
    /// </summary>
    public enum PermissionEnum
    {
        /// <summary>
        /// Enum None for value: none
        /// </summary>
        None = 1,

        /// <summary>
        /// Enum Read for value: read
        /// </summary>
        Read = 2,

        /// <summary>
        /// Enum Write for value: write
        /// </summary>
        Write = 3,

        /// <summary>
        /// Enum Admin for value: admin
        /// </summary>
        Admin = 4,

        /// <summary>
        /// Enum Owner for value: owner
        /// </summary>
        Owner = 5
    }

    /// <summary>
    /// Returns a <see cref="PermissionEnum"/>
    /// </summary>
    public static PermissionEnum PermissionEnumFromString(string value)
    {
        // Matching uses string.Equals, which is ordinal and case-sensitive, so "Read" or " read"
        // fall through to the exception. A null value throws NullReferenceException before any
        // match.
        if (value.Equals("none"))
            return PermissionEnum.None;

        if (value.Equals("read"))
            return PermissionEnum.Read;

        if (value.Equals("write"))
            return PermissionEnum.Write;

        if (value.Equals("admin"))
            return PermissionEnum.Admin;

        if (value.Equals("owner"))
            return PermissionEnum.Owner;

        // Unknown text throws rather than returning a value; the converter calls the OrDefault
        // variant instead.
        throw new NotImplementedException($"Could not convert value to type PermissionEnum: '{value}'");
    }

    /// <summary>
    /// Returns a <see cref="PermissionEnum?"/>
    /// </summary>
    public static PermissionEnum? PermissionEnumFromStringOrDefault(string value)
    {
        // Same mapping as PermissionEnumFromString, but unmatched text such as "maintain" yields
        // null instead of throwing.
        if (value.Equals("none"))
            return PermissionEnum.None;

        if (value.Equals("read"))
            return PermissionEnum.Read;

        if (value.Equals("write"))
            return PermissionEnum.Write;

        if (value.Equals("admin"))
            return PermissionEnum.Admin;

        if (value.Equals("owner"))
            return PermissionEnum.Owner;

        // The converter turns this null into an ArgumentNullException after reading, so an unknown
        // permission still fails the parse, only with a different exception.
        return null;
    }

    /// <summary>
    /// Converts the <see cref="PermissionEnum"/> to the json value
    /// </summary>
    public static string PermissionEnumToJsonValue(PermissionEnum? value)
    {
        // Comparisons against a nullable are false for null, so null, like any number outside 1 to
        // 5, reaches the exception.
        if (value == PermissionEnum.None)
            return "none";

        if (value == PermissionEnum.Read)
            return "read";

        if (value == PermissionEnum.Write)
            return "write";

        if (value == PermissionEnum.Admin)
            return "admin";

        if (value == PermissionEnum.Owner)
            return "owner";

        // The enum starts at 1, so default(PermissionEnum), which is 0, has no JSON text and ends
        // here.
        throw new NotImplementedException($"Value could not be handled: '{value}'");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EditTeamOption" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="canCreateOrgRepo">canCreateOrgRepo</param>
    /// <param name="description">description</param>
    /// <param name="includesAllRepositories">includesAllRepositories</param>
    /// <param name="permission">permission</param>
    /// <param name="units">units</param>
    /// <param name="unitsMap">unitsMap</param>
    [JsonConstructor]
    public EditTeamOption(string name, Client.Option<bool?> canCreateOrgRepo = default, Client.Option<string> description = default, Client.Option<bool?> includesAllRepositories = default, Client.Option<PermissionEnum?> permission = default, Client.Option<List<string>> units = default, Client.Option<Dictionary<string, string>> unitsMap = default)
    {
        // Name is stored directly instead of in an Option, so it has no unassigned state; the
        // converter always writes it and requires it on read.
        Name = name;
        CanCreateOrgRepoOption = canCreateOrgRepo;
        DescriptionOption = description;
        IncludesAllRepositoriesOption = includesAllRepositories;
        PermissionOption = permission;
        UnitsOption = units;
        UnitsMapOption = unitsMap;
    }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get; set; }

    /// <summary>
    /// Used to track the state of CanCreateOrgRepo
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> CanCreateOrgRepoOption { get; private set; }

    /// <summary>
    /// Gets or Sets CanCreateOrgRepo
    /// </summary>
    [JsonPropertyName("can_create_org_repo")]
    public bool? CanCreateOrgRepo { get { return this.CanCreateOrgRepoOption; } set { this.CanCreateOrgRepoOption = new(value); } }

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
    /// Used to track the state of IncludesAllRepositories
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> IncludesAllRepositoriesOption { get; private set; }

    /// <summary>
    /// Gets or Sets IncludesAllRepositories
    /// </summary>
    [JsonPropertyName("includes_all_repositories")]
    public bool? IncludesAllRepositories { get { return this.IncludesAllRepositoriesOption; } set { this.IncludesAllRepositoriesOption = new(value); } }

    /// <summary>
    /// Used to track the state of Permission
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<PermissionEnum?> PermissionOption { get; private set; }

    /// <summary>
    /// Gets or Sets Permission
    /// </summary>
    [JsonPropertyName("permission")]
    public PermissionEnum? Permission { get { return this.PermissionOption; } set { this.PermissionOption = new(value); } }

    /// <summary>
    /// Used to track the state of Units
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> UnitsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Units
    /// </summary>
    [JsonPropertyName("units")]
    public List<string> Units { get { return this.UnitsOption; } set { this.UnitsOption = new(value); } }

    /// <summary>
    /// Used to track the state of UnitsMap
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Dictionary<string, string>> UnitsMapOption { get; private set; }

    /// <summary>
    /// Gets or Sets UnitsMap
    /// </summary>
    [JsonPropertyName("units_map")]
    public Dictionary<string, string> UnitsMap { get { return this.UnitsMapOption; } set { this.UnitsMapOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class EditTeamOption {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  CanCreateOrgRepo: ").Append(CanCreateOrgRepo).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  IncludesAllRepositories: ").Append(IncludesAllRepositories).Append("\n");
        sb.Append("  Permission: ").Append(Permission).Append("\n");
        // Units and UnitsMap print through their own ToString, which shows the collection type
        // rather than the entries.
        sb.Append("  Units: ").Append(Units).Append("\n");
        sb.Append("  UnitsMap: ").Append(UnitsMap).Append("\n");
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
        // Always succeeds with no results; the required and non-null rules are enforced only by
        // the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="EditTeamOption" />
/// </summary>
public class EditTeamOptionJsonConverter : JsonConverter<EditTeamOption>
{
    /// <summary>
    /// Deserializes json to <see cref="EditTeamOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    /// <exception cref="ArgumentException"></exception>
    /// <exception cref="ArgumentNullException"></exception>
    public override EditTeamOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The start depth pairs the loop with the matching close token and limits reading to this
        // object's own properties.
        var startingDepth = utf8JsonReader.CurrentDepth;

        // Anything but an object or array start, including a JSON null, is rejected.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Option<string> name = default;
        Option<bool?> canCreateOrgRepo = default;
        Option<string> description = default;
        Option<bool?> includesAllRepositories = default;
        Option<EditTeamOption.PermissionEnum?> permission = default;
        Option<List<string>> units = default;
        Option<Dictionary<string, string>> unitsMap = default;

        while (utf8JsonReader.Read())
        {
            // Ends at the brace that closes this object; braces of nested values are deeper and do
            // not stop the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && startingDepth == utf8JsonReader.CurrentDepth)
                break;

            // An array start is read to its close bracket, but no property at the expected depth
            // can appear in it, so name stays unset and the required check below throws.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && startingDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only property names one level below the start are fields of this object; names
            // inside nested values of unknown properties are skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && startingDepth == utf8JsonReader.CurrentDepth - 1)
            {
                var propertyName = utf8JsonReader.GetString();
                // Advances from the name to its value so each case reads the value token.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "name":
                        name = new Option<string>(utf8JsonReader.GetString());
                        break;
                    case "can_create_org_repo":
                        // A JSON null is wrapped as a set option holding null, which the check
                        // after the loop rejects; a string or number makes GetBoolean throw
                        // InvalidOperationException.
                        canCreateOrgRepo = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "description":
                        description = new Option<string>(utf8JsonReader.GetString());
                        break;
                    case "includes_all_repositories":
                        includesAllRepositories = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "permission":
                        var permissionRawValue = utf8JsonReader.GetString();
                        // A JSON null gives a null raw value and leaves permission unassigned, so
                        // {"permission": null} is accepted as if the key were absent, unlike the
                        // other fields.
                        if (permissionRawValue != null)
                            permission = new Option<EditTeamOption.PermissionEnum?>(EditTeamOption.PermissionEnumFromStringOrDefault(permissionRawValue));
                        break;
                    case "units":
                        // Deserialize reads the whole array and stops on its closing bracket, so
                        // the loop's next Read goes to the following property.
                        units = new Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "units_map":
                        // Values must be JSON strings; for example {"units_map": {"a": 1}} fails
                        // inside Deserialize because 1 is not a string.
                        unitsMap = new Option<Dictionary<string, string>>(JsonSerializer.Deserialize<Dictionary<string, string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unrecognised keys are ignored and leave every field untouched.
                    default:
                        break;
                }
            }
        }

        // Name is the only field whose absence fails the parse, with ArgumentException; the checks
        // after it separate an absent field from one sent as null.
        if (!name.IsSet)
            throw new ArgumentException("Property is required for class EditTeamOption.", nameof(name));

        // IsSet is already known to be true here, so only a null value is tested.
        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class EditTeamOption.");

        if (canCreateOrgRepo.IsSet && canCreateOrgRepo.Value == null)
            throw new ArgumentNullException(nameof(canCreateOrgRepo), "Property is not nullable for class EditTeamOption.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class EditTeamOption.");

        if (includesAllRepositories.IsSet && includesAllRepositories.Value == null)
            throw new ArgumentNullException(nameof(includesAllRepositories), "Property is not nullable for class EditTeamOption.");

        // Reached when permission held text that PermissionEnumFromStringOrDefault did not
        // recognise, e.g. "maintain" becomes null and throws here.
        if (permission.IsSet && permission.Value == null)
            throw new ArgumentNullException(nameof(permission), "Property is not nullable for class EditTeamOption.");

        if (units.IsSet && units.Value == null)
            throw new ArgumentNullException(nameof(units), "Property is not nullable for class EditTeamOption.");

        if (unitsMap.IsSet && unitsMap.Value == null)
            throw new ArgumentNullException(nameof(unitsMap), "Property is not nullable for class EditTeamOption.");

        // name is unwrapped because the constructor takes a plain string; the other Options are
        // passed through so unassigned fields stay unassigned.
        return new EditTeamOption(name.Value, canCreateOrgRepo, description, includesAllRepositories, permission, units, unitsMap);
    }

    /// <summary>
    /// Serializes a <see cref="EditTeamOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editTeamOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, EditTeamOption editTeamOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // Properties are written by a separate public method so they can also be written into an
        // object opened by other code.
        WriteProperties(writer, editTeamOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="EditTeamOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="editTeamOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public void WriteProperties(Utf8JsonWriter writer, EditTeamOption editTeamOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // The null checks all run before anything is written, so a failure leaves only the opening
        // brace from Write on the writer.
        if (editTeamOption.Name == null)
            throw new ArgumentNullException(nameof(editTeamOption.Name), "Property is required for class EditTeamOption.");

        if (editTeamOption.DescriptionOption.IsSet && editTeamOption.Description == null)
            throw new ArgumentNullException(nameof(editTeamOption.Description), "Property is required for class EditTeamOption.");

        if (editTeamOption.UnitsOption.IsSet && editTeamOption.Units == null)
            throw new ArgumentNullException(nameof(editTeamOption.Units), "Property is required for class EditTeamOption.");

        if (editTeamOption.UnitsMapOption.IsSet && editTeamOption.UnitsMap == null)
            throw new ArgumentNullException(nameof(editTeamOption.UnitsMap), "Property is required for class EditTeamOption.");

        // Name is written unconditionally because it has no unassigned state.
        writer.WriteString("name", editTeamOption.Name);

        if (editTeamOption.CanCreateOrgRepoOption.IsSet)
            writer.WriteBoolean("can_create_org_repo", editTeamOption.CanCreateOrgRepoOption.Value!.Value);

        if (editTeamOption.DescriptionOption.IsSet)
            writer.WriteString("description", editTeamOption.Description);

        if (editTeamOption.IncludesAllRepositoriesOption.IsSet)
            writer.WriteBoolean("includes_all_repositories", editTeamOption.IncludesAllRepositoriesOption.Value!.Value);

        if (editTeamOption.PermissionOption.IsSet)
        {
            // The enum is written as its lowercase text, e.g. PermissionEnum.Admin becomes
            // "admin"; a set option holding null throws InvalidOperationException from .Value.
            var permissionRawValue = EditTeamOption.PermissionEnumToJsonValue(editTeamOption.PermissionOption.Value.Value);
            writer.WriteString("permission", permissionRawValue);
        }

        if (editTeamOption.UnitsOption.IsSet)
        {
            writer.WritePropertyName("units");
            // Units is written as a JSON array through the serializer with the caller's options.
            JsonSerializer.Serialize(writer, editTeamOption.Units, jsonSerializerOptions);
        }
        if (editTeamOption.UnitsMapOption.IsSet)
        {
            writer.WritePropertyName("units_map");
            // UnitsMap becomes a JSON object whose keys are the dictionary keys and whose values
            // are strings.
            JsonSerializer.Serialize(writer, editTeamOption.UnitsMap, jsonSerializerOptions);
        }
    }
}
