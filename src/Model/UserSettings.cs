using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model;

/// <summary>
/// UserSettings represents user settings
/// </summary>
public partial class UserSettings : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UserSettings" /> class.
    /// </summary>
    /// <param name="description">description (optional)</param>
    /// <param name="diffViewStyle">diffViewStyle (optional)</param>
    /// <param name="fullName">fullName (optional)</param>
    /// <param name="hideActivity">hideActivity (optional)</param>
    /// <param name="hideEmail">hideEmail (optional)</param>
    /// <param name="language">language (optional)</param>
    /// <param name="location">location (optional)</param>
    /// <param name="theme">theme (optional)</param>
    /// <param name="website">website (optional)</param>
    [JsonConstructor]
    public UserSettings(Option<string?> description = default, Option<string?> diffViewStyle = default, Option<string?> fullName = default, Option<bool?> hideActivity = default, Option<bool?> hideEmail = default, Option<string?> language = default, Option<string?> location = default, Option<string?> theme = default, Option<string?> website = default)
    {
        // Each parameter defaults to an unset Option, so the constructor stores exactly which
        // fields were supplied. The converter writes only those fields and omits the rest.
        DescriptionOption = description;
        DiffViewStyleOption = diffViewStyle;
        FullNameOption = fullName;
        HideActivityOption = hideActivity;
        HideEmailOption = hideEmail;
        LanguageOption = language;
        LocationOption = location;
        ThemeOption = theme;
        WebsiteOption = website;
    }

    /// <summary>
    /// Used to track the state of Description
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string?> DescriptionOption { get; private set; }

    /// <summary>
    /// Description of the user
    /// </summary>
    /// <value>Description of the user</value>
    [JsonPropertyName("description")]
    public string? Description { get { return this.DescriptionOption; } set { this.DescriptionOption = new Option<string?>(value); } }

    /// <summary>
    /// Used to track the state of DiffViewStyle
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string?> DiffViewStyleOption { get; private set; }

    /// <summary>
    /// DiffViewStyle of the user
    /// </summary>
    /// <value>DiffViewStyle of the user</value>
    [JsonPropertyName("diff_view_style")]
    public string? DiffViewStyle { get { return this.DiffViewStyleOption; } set { this.DiffViewStyleOption = new Option<string?>(value); } }

    /// <summary>
    /// Used to track the state of FullName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string?> FullNameOption { get; private set; }

    /// <summary>
    /// Full name of the user
    /// </summary>
    /// <value>Full name of the user</value>
    [JsonPropertyName("full_name")]
    public string? FullName { get { return this.FullNameOption; } set { this.FullNameOption = new Option<string?>(value); } }

    /// <summary>
    /// Used to track the state of HideActivity
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<bool?> HideActivityOption { get; private set; }

    /// <summary>
    /// Privacy
    /// </summary>
    /// <value>Privacy</value>
    [JsonPropertyName("hide_activity")]
    public bool? HideActivity { get { return this.HideActivityOption; } set { this.HideActivityOption = new Option<bool?>(value); } }

    /// <summary>
    /// Used to track the state of HideEmail
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<bool?> HideEmailOption { get; private set; }

    /// <summary>
    /// Privacy
    /// </summary>
    /// <value>Privacy</value>
    [JsonPropertyName("hide_email")]
    public bool? HideEmail { get { return this.HideEmailOption; } set { this.HideEmailOption = new Option<bool?>(value); } }

    /// <summary>
    /// Used to track the state of Language
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string?> LanguageOption { get; private set; }

    /// <summary>
    /// Language of the user
    /// </summary>
    /// <value>Language of the user</value>
    [JsonPropertyName("language")]
    public string? Language { get { return this.LanguageOption; } set { this.LanguageOption = new Option<string?>(value); } }

    /// <summary>
    /// Used to track the state of Location
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string?> LocationOption { get; private set; }

    /// <summary>
    /// User locale
    /// </summary>
    /// <value>User locale</value>
    [JsonPropertyName("location")]
    public string? Location { get { return this.LocationOption; } set { this.LocationOption = new Option<string?>(value); } }

    /// <summary>
    /// Used to track the state of Theme
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string?> ThemeOption { get; private set; }

    /// <summary>
    /// Theme
    /// </summary>
    /// <value>Theme</value>
    [JsonPropertyName("theme")]
    public string? Theme { get { return this.ThemeOption; } set { this.ThemeOption = new Option<string?>(value); } }

    /// <summary>
    /// Used to track the state of Website
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string?> WebsiteOption { get; private set; }

    /// <summary>
    /// User's website
    /// </summary>
    /// <value>User's website</value>
    [JsonPropertyName("website")]
    public string? Website { get { return this.WebsiteOption; } set { this.WebsiteOption = new Option<string?>(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Unset fields and fields set to null both print as empty text after the label, so this
        // output cannot tell them apart.
        StringBuilder sb = new StringBuilder();
        sb.Append("class UserSettings {\n");
        // Append with a null string adds nothing, so a missing value leaves the label followed
        // directly by the newline.
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  DiffViewStyle: ").Append(DiffViewStyle).Append("\n");
        sb.Append("  FullName: ").Append(FullName).Append("\n");
        // A nullable bool appends "True" or "False" when it has a value and nothing when it is
        // empty.
        sb.Append("  HideActivity: ").Append(HideActivity).Append("\n");
        sb.Append("  HideEmail: ").Append(HideEmail).Append("\n");
        sb.Append("  Language: ").Append(Language).Append("\n");
        sb.Append("  Location: ").Append(Location).Append("\n");
        sb.Append("  Theme: ").Append(Theme).Append("\n");
        sb.Append("  Website: ").Append(Website).Append("\n");
        // Every field is listed in declaration order whether or not it was set, so the shape of
        // the text stays the same.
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
        // No field carries a constraint, so validation always yields no results, and any
        // combination of set and unset fields passes.
        yield break;
    }
}
