/*
 * Defines the request body for creating a team, with its permission enum and JSON conversion. The
 * enum values are mapped to and from lowercase JSON strings by three static helpers. Optional
 * properties are held in Options so that an omitted property can be told apart from one that was
 * given. The converter's Read fills the Options from one JSON object, maps permission through the
 * lenient helper, then rejects nulls and a missing name before calling the constructor.
 * WriteProperties checks the reference-typed values for null, then writes name and every set
 * property, using the enum helper for permission and JsonSerializer for the list and the map.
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
/// CreateTeamOption options for creating a team
/// </summary>
public partial class CreateTeamOption : IValidatableObject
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
        // string.Equals is ordinal and case-sensitive here, so "Read" or "READ" matches nothing. A
        // null value throws NullReferenceException at this first call.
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

        // Unknown text is an error in this strict variant. For example, "maintain" throws
        // NotImplementedException instead of returning a value.
        throw new NotImplementedException($"Could not convert value to type PermissionEnum: '{value}'");
    }

    /// <summary>
    /// Returns a <see cref="PermissionEnum?"/>
    /// </summary>
    public static PermissionEnum? PermissionEnumFromStringOrDefault(string value)
    {
        // Matches the same five lowercase strings as PermissionEnumFromString. The converter's
        // Read uses this variant.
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

        // Unknown text gives null rather than an exception. The converter then treats it like a
        // JSON null and rejects it after reading.
        return null;
    }

    /// <summary>
    /// Converts the <see cref="PermissionEnum"/> to the json value
    /// </summary>
    public static string PermissionEnumToJsonValue(PermissionEnum? value)
    {
        // A null argument or an unnamed number such as 0 fails all five comparisons and reaches
        // the exception at the end.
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

        // Reached for null and for any value outside 1 to 5.
        throw new NotImplementedException($"Value could not be handled: '{value}'");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateTeamOption" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="canCreateOrgRepo">canCreateOrgRepo</param>
    /// <param name="description">description</param>
    /// <param name="includesAllRepositories">includesAllRepositories</param>
    /// <param name="permission">permission</param>
    /// <param name="units">units</param>
    /// <param name="unitsMap">unitsMap</param>
    [JsonConstructor]
    public CreateTeamOption(string name, Client.Option<bool?> canCreateOrgRepo = default, Client.Option<string> description = default, Client.Option<bool?> includesAllRepositories = default, Client.Option<PermissionEnum?> permission = default, Client.Option<List<string>> units = default, Client.Option<Dictionary<string, string>> unitsMap = default)
    {
        // Every parameter after name defaults to an unset Option. For new
        // CreateTeamOption("devs"), only "name" is written to JSON.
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
        // Builds a multi-line debugging dump, one line per property.
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateTeamOption {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  CanCreateOrgRepo: ").Append(CanCreateOrgRepo).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  IncludesAllRepositories: ").Append(IncludesAllRepositories).Append("\n");
        sb.Append("  Permission: ").Append(Permission).Append("\n");
        // Appending the list or the dictionary as an object gives its type name and not its
        // contents.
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
        // Yields nothing, so IValidatableObject-based validation of this type always succeeds.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateTeamOption" />
/// </summary>
public class CreateTeamOptionJsonConverter : JsonConverter<CreateTeamOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateTeamOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateTeamOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Used both to stop at the matching end token and to accept only direct members. Nested
        // units arrays and units_map objects would otherwise end or feed the loop early.
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> name = default;
        Client.Option<bool?> canCreateOrgRepo = default;
        Client.Option<string> description = default;
        Client.Option<bool?> includesAllRepositories = default;
        Client.Option<CreateTeamOption.PermissionEnum?> permission = default;
        Client.Option<List<string>> units = default;
        Client.Option<Dictionary<string, string>> unitsMap = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Keys inside units_map sit one level deeper, so they are not mistaken for top-level
            // property names.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves onto the value token, which the reads in each case below depend on.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "can_create_org_repo":
                        // A JSON null is kept as a set Option holding null so the check after the
                        // loop can reject it. GetBoolean throws for strings such as "true".
                        canCreateOrgRepo = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "includes_all_repositories":
                        includesAllRepositories = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "permission":
                        string? permissionRawValue = utf8JsonReader.GetString();
                        // "permission":"Admin" has the wrong case, so the lenient helper returns
                        // null and reading later throws ArgumentNullException.
                        // "permission":"admin" gives PermissionEnum.Admin.
                        permission = new Client.Option<CreateTeamOption.PermissionEnum?>(permissionRawValue == null ? null : CreateTeamOption.PermissionEnumFromStringOrDefault(permissionRawValue));
                        break;
                    case "units":
                        // Deserialize reads the whole array or object and leaves the reader on its
                        // closing token, which the loop's next Read steps past.
                        units = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "units_map":
                        unitsMap = new Client.Option<Dictionary<string, string>>(JsonSerializer.Deserialize<Dictionary<string, string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        // Only name is required. Any subset of the other six properties may be left out.
        if (!name.IsSet)
            throw new ArgumentException("Property is required for class CreateTeamOption.", nameof(name));

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class CreateTeamOption.");

        if (canCreateOrgRepo.IsSet && canCreateOrgRepo.Value == null)
            throw new ArgumentNullException(nameof(canCreateOrgRepo), "Property is not nullable for class CreateTeamOption.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class CreateTeamOption.");

        if (includesAllRepositories.IsSet && includesAllRepositories.Value == null)
            throw new ArgumentNullException(nameof(includesAllRepositories), "Property is not nullable for class CreateTeamOption.");

        // Catches both "permission": null and an unrecognized permission string, since both leave
        // a set Option holding null.
        if (permission.IsSet && permission.Value == null)
            throw new ArgumentNullException(nameof(permission), "Property is not nullable for class CreateTeamOption.");

        if (units.IsSet && units.Value == null)
            throw new ArgumentNullException(nameof(units), "Property is not nullable for class CreateTeamOption.");

        if (unitsMap.IsSet && unitsMap.Value == null)
            throw new ArgumentNullException(nameof(unitsMap), "Property is not nullable for class CreateTeamOption.");

        // The name is unwrapped because the checks above guarantee it is present and not null. The
        // other Options are passed through unchanged.
        return new CreateTeamOption(name.Value!, canCreateOrgRepo, description, includesAllRepositories, permission, units, unitsMap);
    }

    /// <summary>
    /// Serializes a <see cref="CreateTeamOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createTeamOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateTeamOption createTeamOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, createTeamOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateTeamOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createTeamOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateTeamOption createTeamOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // There are null checks only for the reference-typed properties. A set but null
        // CanCreateOrgRepo, IncludesAllRepositories or Permission reaches .Value on a null
        // Nullable below and throws InvalidOperationException.
        if (createTeamOption.Name == null)
            throw new ArgumentNullException(nameof(createTeamOption.Name), "Property is required for class CreateTeamOption.");

        if (createTeamOption.DescriptionOption.IsSet && createTeamOption.Description == null)
            throw new ArgumentNullException(nameof(createTeamOption.Description), "Property is required for class CreateTeamOption.");

        if (createTeamOption.UnitsOption.IsSet && createTeamOption.Units == null)
            throw new ArgumentNullException(nameof(createTeamOption.Units), "Property is required for class CreateTeamOption.");

        if (createTeamOption.UnitsMapOption.IsSet && createTeamOption.UnitsMap == null)
            throw new ArgumentNullException(nameof(createTeamOption.UnitsMap), "Property is required for class CreateTeamOption.");

        // name is always written first, then each set property in declaration order.
        writer.WriteString("name", createTeamOption.Name);

        // For a value of true, this writes "can_create_org_repo":true. Unset properties produce no
        // key at all.
        if (createTeamOption.CanCreateOrgRepoOption.IsSet)
            writer.WriteBoolean("can_create_org_repo", createTeamOption.CanCreateOrgRepoOption.Value!.Value);

        if (createTeamOption.DescriptionOption.IsSet)
            writer.WriteString("description", createTeamOption.Description);

        if (createTeamOption.IncludesAllRepositoriesOption.IsSet)
            writer.WriteBoolean("includes_all_repositories", createTeamOption.IncludesAllRepositoriesOption.Value!.Value);

        if (createTeamOption.PermissionOption.IsSet)
        {
            // The enum is turned back into its lowercase string. A value outside 1 to 5 makes the
            // helper throw before anything is written for permission.
            var permissionRawValue = CreateTeamOption.PermissionEnumToJsonValue(createTeamOption.PermissionOption.Value!.Value);
            writer.WriteString("permission", permissionRawValue);
        }

        if (createTeamOption.UnitsOption.IsSet)
        {
            // The property name is written first because JsonSerializer.Serialize writes only the
            // array value at the writer's position.
            writer.WritePropertyName("units");
            JsonSerializer.Serialize(writer, createTeamOption.Units, jsonSerializerOptions);
        }

        // The dictionary is written as a JSON object whose keys are its keys, using the shared
        // JsonSerializerOptions.
        if (createTeamOption.UnitsMapOption.IsSet)
        {
            writer.WritePropertyName("units_map");
            JsonSerializer.Serialize(writer, createTeamOption.UnitsMap, jsonSerializerOptions);
        }
    }
}
