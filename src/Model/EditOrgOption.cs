namespace Mivaza.Net.Model;

using System;
using System.Text;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Mivaza.Net.Client;

/// <summary>
/// EditOrgOption options for editing an organization
/// </summary>
public class EditOrgOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EditOrgOption" /> class.
    /// </summary>
    /// <param name="description">description</param>
    /// <param name="email">email</param>
    /// <param name="fullName">fullName</param>
    /// <param name="location">location</param>
    /// <param name="repoAdminChangeTeamAccess">repoAdminChangeTeamAccess</param>
    /// <param name="visibility">visibility</param>
    /// <param name="website">website</param>
    [JsonConstructor]
    public EditOrgOption(Option<string?> description = default, Option<string?> email = default, Option<string?> fullName = default, Option<string?> location = default, Option<bool?> repoAdminChangeTeamAccess = default, Option<VisibilityEnum?> visibility = default, Option<string?> website = default)
    {
        // The Options are stored as passed, so a parameter left at its default stays unset and the
        // converter omits it when writing. A property setter, by contrast, always replaces the
        // Option with a new one, even for null, and the converter rejects a set null.
        DescriptionOption = description;
        EmailOption = email;
        FullNameOption = fullName;
        LocationOption = location;
        RepoAdminChangeTeamAccessOption = repoAdminChangeTeamAccess;
        VisibilityOption = visibility;
        WebsiteOption = website;
    }

    /// <summary>
    /// Gets or Sets Visibility
    /// </summary>
    public enum VisibilityEnum
    {
        /// <summary>
        /// Enum Public for value: public
        /// </summary>
        Public = 1,

        /// <summary>
        /// Enum Limited for value: limited
        /// </summary>
        Limited = 2,

        /// <summary>
        /// Enum Private for value: private
        /// </summary>
        Private = 3
    }

    /// <summary>
    /// Returns a <see cref="VisibilityEnum"/> 
    /// </summary>
    /// <param name="value"></param>
    /// <returns><see cref="VisibilityEnum"/> </returns>
    public static VisibilityEnum VisibilityEnumFromString(string value)
    {
        // string.Equals is ordinal and case-sensitive, so "Public" or " public" do not match. A
        // null value throws NullReferenceException before any comparison.
        if (value.Equals("public"))
            return VisibilityEnum.Public;
        if (value.Equals("limited"))
            return VisibilityEnum.Limited;
        if (value.Equals("private"))
            return VisibilityEnum.Private;

        // Any other spelling throws NotImplementedException, not ArgumentException.
        throw new NotImplementedException($"Could not convert value to type VisibilityEnum: '{value}'");
    }

    /// <summary>
    /// Returns a <see cref="VisibilityEnum"/> 
    /// </summary>
    /// <param name="value"></param>
    /// <returns><see cref="VisibilityEnum"/> </returns>
    public static VisibilityEnum? VisibilityEnumFromStringOrDefault(string value)
    {
        // Same ordinal, case-sensitive matching as VisibilityEnumFromString, but an unknown
        // spelling gives null instead of an exception. The converter calls this one, so an
        // unrecognised "visibility" value becomes a set null and is then rejected there.
        if (value.Equals("public"))
            return VisibilityEnum.Public;
        if (value.Equals("limited"))
            return VisibilityEnum.Limited;
        if (value.Equals("private"))
            return VisibilityEnum.Private;

        return null;
    }

    /// <summary>
    /// Converts the <see cref="VisibilityEnum"/> to the json value
    /// </summary>
    /// <param name="value"></param>
    /// <returns>JSON value of <see cref="VisibilityEnum"/> </returns>
    public static string? VisibilityEnumToJsonValue(VisibilityEnum? value)
    {
        // A null argument matches none of the comparisons and falls through to the throw below, so
        // despite the nullable return type this never returns null.
        if (value == VisibilityEnum.Public)
            return "public";
        if (value == VisibilityEnum.Limited)
            return "limited";
        if (value == VisibilityEnum.Private)
            return "private";

        // Reached for null, or for a cast value outside 1 to 3 such as (VisibilityEnum)0.
        throw new NotImplementedException($"Value could not be handled: '{value}'");
    }

    /// <summary>
    /// Gets or Sets Visibility
    /// </summary>
    [JsonPropertyName("visibility")]
    public VisibilityEnum? Visibility { get { return VisibilityOption; } set { VisibilityOption = new(value); } }

    /// <summary>
    /// Used to track if sub values of 'VisibilityOption' (has default value) has been set.
    /// </summary>
    [JsonIgnore]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public Option<VisibilityEnum?> VisibilityOption { get; private set; }

    /// <summary>
    /// Gets or Sets Description
    /// </summary>
    [JsonPropertyName("description")]
    public string? Description { get { return DescriptionOption; } set { DescriptionOption = new(value); } }

    /// <summary>
    /// Used to track if sub values of 'DescriptionOption' (has default value) has been set.
    /// </summary>
    [JsonIgnore]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public Option<string?> DescriptionOption { get; private set; }

    /// <summary>
    /// Gets or Sets Email
    /// </summary>
    [JsonPropertyName("email")]
    public string? Email { get { return EmailOption; } set { EmailOption = new(value); } }

    /// <summary>
    /// Used to track if sub values of 'EmailOption' (has default value) has been set.
    /// </summary>
    [JsonIgnore]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public Option<string?> EmailOption { get; private set; }

    /// <summary>
    /// Gets or Sets FullName
    /// </summary>
    [JsonPropertyName("full_name")]
    public string? FullName { get { return FullNameOption; } set { FullNameOption = new(value); } }

    /// <summary>
    /// Used to track if sub values of 'FullNameOption' (has default value) has been set.
    /// </summary>
    [JsonIgnore]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public Option<string?> FullNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets Location
    /// </summary>
    [JsonPropertyName("location")]
    public string? Location { get { return LocationOption; } set { LocationOption = new(value); } }

    /// <summary>
    /// Used to track if sub values of 'LocationOption' (has default value) has been set.
    /// </summary>
    [JsonIgnore]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public Option<string?> LocationOption { get; private set; }

    /// <summary>
    /// Gets or Sets RepoAdminChangeTeamAccess
    /// </summary>
    [JsonPropertyName("repo_admin_change_team_access")]
    public bool? RepoAdminChangeTeamAccess { get { return RepoAdminChangeTeamAccessOption; } set { RepoAdminChangeTeamAccessOption = new(value); } }

    /// <summary>
    /// Used to track if sub values of 'RepoAdminChangeTeamAccessOption' (has default value) has been set.
    /// </summary>
    [JsonIgnore]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public Option<bool?> RepoAdminChangeTeamAccessOption { get; private set; }

    /// <summary>
    /// Gets or Sets Website
    /// </summary>
    [JsonPropertyName("website")]
    public string? Website { get { return WebsiteOption; } set { WebsiteOption = new(value); } }

    /// <summary>
    /// Used to track if sub values of 'WebsiteOption' (has default value) has been set.
    /// </summary>
    [JsonIgnore]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public Option<string?> WebsiteOption { get; private set; }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class EditOrgOption {\n");
        // A null value appends nothing, so an unset field and a set null both print as an empty
        // value after the label.
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  Email: ").Append(Email).Append("\n");
        sb.Append("  FullName: ").Append(FullName).Append("\n");
        sb.Append("  Location: ").Append(Location).Append("\n");
        sb.Append("  RepoAdminChangeTeamAccess: ").Append(RepoAdminChangeTeamAccess).Append("\n");
        // Appends the enum member name, such as Private, not the JSON spelling "private".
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
    System.Collections.Generic.IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        // No constraints are checked here. Nullability of set fields is enforced only by the
        // converter.
        yield break;
    }
}
