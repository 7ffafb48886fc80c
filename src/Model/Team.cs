/*
 * Defines the Team model and the System.Text.Json converter that reads and writes it. Each
 * property is stored in a Client.Option wrapper, which keeps a value that was never supplied apart
 * from one that was supplied. TeamJsonConverter.Read collects the known keys of one JSON object
 * into local Options, rejects any key that was present with a JSON null, and passes the Options to
 * the constructor. WriteProperties emits only the Options that are set, in a fixed key order, so
 * an omitted key stays omitted after a round trip. The three static helpers translate between
 * PermissionEnum and its lowercase wire strings, and both the reader and the writer rely on them.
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
/// Team represents a team in an organization
/// </summary>
public partial class Team : IValidatableObject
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
        // Matching uses string.Equals, so it is exact and case-sensitive: "Read" or " read"
        // matches nothing. A null value throws NullReferenceException at this first call, before
        // any comparison is made.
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

        // Any string other than the five lowercase names ends here, so callers that might see
        // unknown input should use PermissionEnumFromStringOrDefault.
        throw new NotImplementedException($"Could not convert value to type PermissionEnum: '{value}'");
    }

    /// <summary>
    /// Returns a <see cref="PermissionEnum?"/>
    /// </summary>
    public static PermissionEnum? PermissionEnumFromStringOrDefault(string value)
    {
        // This is the same mapping as PermissionEnumFromString, but it does not throw for unknown
        // text. The converter's Read calls this variant.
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

        // An unrecognised string such as "maintain" returns null. In Read that null is then stored
        // as a set Option, so the permission check there rejects the whole object.
        return null;
    }

    /// <summary>
    /// Converts the <see cref="PermissionEnum"/> to the json value
    /// </summary>
    public static string PermissionEnumToJsonValue(PermissionEnum? value)
    {
        // The comparisons are lifted nullable comparisons, so a null argument matches none of them
        // and falls through to the exception.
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

        // This is reached for null and for any numeric value outside 1 to 5, for example
        // (PermissionEnum)0, because the enum has no member for zero.
        throw new NotImplementedException($"Value could not be handled: '{value}'");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Team" /> class.
    /// </summary>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="description">description</param>
    /// <param name="organization">organization</param>
    /// <param name="canCreateOrgRepo">canCreateOrgRepo</param>
    /// <param name="includesAllRepositories">includesAllRepositories</param>
    /// <param name="permission">permission</param>
    /// <param name="units">units</param>
    /// <param name="unitsMap">unitsMap</param>
    [JsonConstructor]
    public Team(Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<string> description = default, Client.Option<Organization> organization = default, Client.Option<bool?> canCreateOrgRepo = default, Client.Option<bool?> includesAllRepositories = default, Client.Option<PermissionEnum?> permission = default, Client.Option<List<string>> units = default, Client.Option<Dictionary<string, string>> unitsMap = default)
    {
        // Each argument is stored exactly as passed, so a parameter left at its default keeps that
        // default Option and is later skipped by WriteProperties.
        IdOption = id;
        NameOption = name;
        DescriptionOption = description;
        OrganizationOption = organization;
        CanCreateOrgRepoOption = canCreateOrgRepo;
        IncludesAllRepositoriesOption = includesAllRepositories;
        PermissionOption = permission;
        UnitsOption = units;
        UnitsMapOption = unitsMap;
    }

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
    /// Used to track the state of Organization
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Organization> OrganizationOption { get; private set; }

    /// <summary>
    /// Gets or Sets Organization
    /// </summary>
    [JsonPropertyName("organization")]
    public Organization Organization { get { return this.OrganizationOption; } set { this.OrganizationOption = new(value); } }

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
        // The output is a fixed multi-line layout with one line per property, in declaration
        // order, and is meant only for display.
        StringBuilder sb = new StringBuilder();
        sb.Append("class Team {\n");
        // Appending a null nullable value or a null string adds nothing, so an unset property
        // prints as an empty value after its label.
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  Organization: ").Append(Organization).Append("\n");
        sb.Append("  CanCreateOrgRepo: ").Append(CanCreateOrgRepo).Append("\n");
        sb.Append("  IncludesAllRepositories: ").Append(IncludesAllRepositories).Append("\n");
        sb.Append("  Permission: ").Append(Permission).Append("\n");
        // StringBuilder.Append(object) calls the list's own ToString. That prints the collection
        // type name, not its elements, and the same applies to UnitsMap below.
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
        // This yields no results, so validation of a Team always reports success whatever its
        // property values are.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="Team" />
/// </summary>
public class TeamJsonConverter : JsonConverter<Team>
{
    /// <summary>
    /// Deserializes json to <see cref="Team" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Team Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The starting depth is recorded so that the loop can find the token that closes this
        // value and ignore keys that belong to nested objects.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // A Team can start at a '{' token or, by this check, at a '[' token. Any other token,
        // including a JSON null, is rejected before anything is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // The opening token type decides which closing token, EndObject or EndArray, ends the loop
        // below.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // These locals start at their default Option. A key that never appears in the input leaves
        // its local untouched, so the null checks after the loop let it through.
        Client.Option<long?> id = default;
        Client.Option<string> name = default;
        Client.Option<string> description = default;
        Client.Option<Organization> organization = default;
        Client.Option<bool?> canCreateOrgRepo = default;
        Client.Option<bool?> includesAllRepositories = default;
        Client.Option<Team.PermissionEnum?> permission = default;
        Client.Option<List<string>> units = default;
        Client.Option<Dictionary<string, string>> unitsMap = default;

        // The loop walks every token up to the matching close. Tokens inside nested values, or
        // inside the values of unknown keys, are passed over because their depth differs.
        while (utf8JsonReader.Read())
        {
            // The depth test makes sure that only the brace closing this object stops the loop,
            // not one closing a nested organization object.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // A property name belongs to this object only when it sits exactly one level deeper
            // than the opening token. For example, with the object at depth 0, a top-level "id" is
            // at depth 1 and is read, while organization's own "id" at depth 2 is skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // This moves the reader from the key to the first token of its value, which every
                // case below expects as its current token.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "id":
                        // A JSON null becomes a set Option holding null, and the post-loop check
                        // turns that into an exception. A non-numeric token makes GetInt64 throw.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name":
                        // GetString returns null for a JSON null token, so "name": null also
                        // produces a set Option with a null value.
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "organization":
                        // Nested deserialization consumes the whole organization value and leaves
                        // the reader on its closing token, so the outer loop resumes after it.
                        organization = new Client.Option<Organization>(JsonSerializer.Deserialize<Organization>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "can_create_org_repo":
                        canCreateOrgRepo = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "includes_all_repositories":
                        includesAllRepositories = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "permission":
                        // Reading the raw string first lets a JSON null through as a null Option
                        // value instead of passing null into the enum mapping.
                        string? permissionRawValue = utf8JsonReader.GetString();
                        permission = new Client.Option<Team.PermissionEnum?>(permissionRawValue == null ? null : Team.PermissionEnumFromStringOrDefault(permissionRawValue));
                        break;
                    case "units":
                        units = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "units_map":
                        unitsMap = new Client.Option<Dictionary<string, string>>(JsonSerializer.Deserialize<Dictionary<string, string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unknown keys are ignored. If their value is an object or array, its inner
                    // tokens are deeper than this object's keys, so the outer loop steps past
                    // them.
                    default:
                        break;
                }
            }
        }

        // These checks separate "absent", which is accepted, from "present but null", which
        // throws. For example, {"id":null} fails here, while {} yields a Team with every Option
        // unset.
        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class Team.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class Team.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class Team.");

        if (organization.IsSet && organization.Value == null)
            throw new ArgumentNullException(nameof(organization), "Property is not nullable for class Team.");

        if (canCreateOrgRepo.IsSet && canCreateOrgRepo.Value == null)
            throw new ArgumentNullException(nameof(canCreateOrgRepo), "Property is not nullable for class Team.");

        if (includesAllRepositories.IsSet && includesAllRepositories.Value == null)
            throw new ArgumentNullException(nameof(includesAllRepositories), "Property is not nullable for class Team.");

        if (permission.IsSet && permission.Value == null)
            throw new ArgumentNullException(nameof(permission), "Property is not nullable for class Team.");

        if (units.IsSet && units.Value == null)
            throw new ArgumentNullException(nameof(units), "Property is not nullable for class Team.");

        if (unitsMap.IsSet && unitsMap.Value == null)
            throw new ArgumentNullException(nameof(unitsMap), "Property is not nullable for class Team.");

        // The Options are passed through unchanged, so the new Team records which keys were
        // present in the input.
        return new Team(id, name, description, organization, canCreateOrgRepo, includesAllRepositories, permission, units, unitsMap);
    }

    /// <summary>
    /// Serializes a <see cref="Team" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="team"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Team team, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties writes the key-value pairs and this method supplies the surrounding
        // braces. Calling WriteProperties on its own lets the properties be written into an object
        // opened elsewhere.
        writer.WriteStartObject();

        // If WriteProperties throws, the start-object token has already been written, so the
        // writer holds an unclosed object.
        WriteProperties(writer, team, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Team" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="team"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Team team, JsonSerializerOptions jsonSerializerOptions)
    {
        // These checks cover only the reference-typed properties. Each of them runs before any key
        // is written, so a failure here leaves WriteProperties with nothing emitted.
        if (team.NameOption.IsSet && team.Name == null)
            throw new ArgumentNullException(nameof(team.Name), "Property is required for class Team.");

        if (team.DescriptionOption.IsSet && team.Description == null)
            throw new ArgumentNullException(nameof(team.Description), "Property is required for class Team.");

        if (team.OrganizationOption.IsSet && team.Organization == null)
            throw new ArgumentNullException(nameof(team.Organization), "Property is required for class Team.");

        if (team.UnitsOption.IsSet && team.Units == null)
            throw new ArgumentNullException(nameof(team.Units), "Property is required for class Team.");

        if (team.UnitsMapOption.IsSet && team.UnitsMap == null)
            throw new ArgumentNullException(nameof(team.UnitsMap), "Property is required for class Team.");

        // A set Id holding null fails on Nullable.Value with InvalidOperationException. The same
        // applies to the two boolean properties and Permission below.
        if (team.IdOption.IsSet)
            writer.WriteNumber("id", team.IdOption.Value!.Value);

        if (team.NameOption.IsSet)
            writer.WriteString("name", team.Name);

        if (team.DescriptionOption.IsSet)
            writer.WriteString("description", team.Description);

        // Keys are emitted in this fixed order, whatever order they had in the JSON that was read,
        // and each unset Option is omitted entirely.
        if (team.OrganizationOption.IsSet)
        {
            writer.WritePropertyName("organization");
            JsonSerializer.Serialize(writer, team.Organization, jsonSerializerOptions);
        }

        // The Option's Value is unwrapped twice: once from the Option and once from the nullable
        // bool, giving the plain bool that WriteBoolean needs.
        if (team.CanCreateOrgRepoOption.IsSet)
            writer.WriteBoolean("can_create_org_repo", team.CanCreateOrgRepoOption.Value!.Value);

        if (team.IncludesAllRepositoriesOption.IsSet)
            writer.WriteBoolean("includes_all_repositories", team.IncludesAllRepositoriesOption.Value!.Value);

        if (team.PermissionOption.IsSet)
        {
            // The enum is written as its lowercase string, for example Admin becomes "admin". This
            // is the same string that PermissionEnumFromStringOrDefault turns back into Admin when
            // the JSON is read again.
            var permissionRawValue = Team.PermissionEnumToJsonValue(team.PermissionOption.Value!.Value);
            writer.WriteString("permission", permissionRawValue);
        }

        // Units and UnitsMap are delegated to the serializer with the same options, so any
        // converters registered there also apply to their elements.
        if (team.UnitsOption.IsSet)
        {
            writer.WritePropertyName("units");
            JsonSerializer.Serialize(writer, team.Units, jsonSerializerOptions);
        }

        if (team.UnitsMapOption.IsSet)
        {
            writer.WritePropertyName("units_map");
            JsonSerializer.Serialize(writer, team.UnitsMap, jsonSerializerOptions);
        }
    }
}
