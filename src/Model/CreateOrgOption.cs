using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// CreateOrgOption options for creating a new organization
    /// </summary>
    [DataContract]
    public partial class CreateOrgOption : IValidatableObject
    {
        /// <summary>
        /// Defines Visibility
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
        public static VisibilityEnum VisibilityEnumFromString(string? value)
        {
            // Matching is exact, ordinal and case-sensitive. "public" maps to Public, while
            // "Public" or "PUBLIC" fall through to the exception below.
            if (value.Equals("public"))
                return VisibilityEnum.Public;

            if (value.Equals("limited"))
                return VisibilityEnum.Limited;

            if (value.Equals("private"))
                return VisibilityEnum.Private;

            // Any string other than the three wire values ends here. Use
            // VisibilityEnumFromStringOrDefault when an unknown value should give null instead of
            // an exception.
            throw new NotImplementedException($"Could not convert value to type VisibilityEnum: '{value}'");
        }

        /// <summary>
        /// Returns a <see cref="VisibilityEnum?"/>
        /// </summary>
        public static VisibilityEnum? VisibilityEnumFromStringOrDefault(string? value)
        {
            // This uses the same case-sensitive matching as VisibilityEnumFromString, but an
            // unmatched string returns null rather than throwing.
            if (value.Equals("public"))
                return VisibilityEnum.Public;

            if (value.Equals("limited"))
                return VisibilityEnum.Limited;

            if (value.Equals("private"))
                return VisibilityEnum.Private;

            // The JSON converter wraps this null in an Option and then rejects it as a null
            // visibility. An unknown visibility string therefore still fails deserialisation, with
            // ArgumentNullException.
            return null;
        }

        /// <summary>
        /// Converts the <see cref="VisibilityEnum"/> to the json value
        /// </summary>
        public static string VisibilityEnumToJsonValue(VisibilityEnum? value)
        {
            // The members start at 1, so default(VisibilityEnum), which is 0, matches none of
            // these checks and throws below. A null argument also throws.
            if (value == VisibilityEnum.Public)
                return "public";

            if (value == VisibilityEnum.Limited)
                return "limited";

            if (value == VisibilityEnum.Private)
                return "private";

            // These strings must stay the exact inverse of VisibilityEnumFromString so that a
            // round trip keeps the value. Update both when a member is added.
            throw new NotImplementedException($"Value could not be handled: '{value}'");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateOrgOption" /> class.
        /// </summary>
        /// <param name="username">Username must be set (required).</param>
        /// <param name="description">Description (optional).</param>
        /// <param name="email">Email (optional).</param>
        /// <param name="fullName">FullName (optional).</param>
        /// <param name="location">Location (optional).</param>
        /// <param name="repoAdminChangeTeamAccess">RepoAdminChangeTeamAccess (optional).</param>
        /// <param name="visibility">Visibility (optional).</param>
        /// <param name="website">Website (optional).</param>
        [JsonConstructor]
        public CreateOrgOption(string username, Option<string> description = default, Option<string> email = default, Option<string> fullName = default, Option<string> location = default, Option<bool?> repoAdminChangeTeamAccess = default, Option<VisibilityEnum?> visibility = default, Option<string> website = default)
        {
            // Username is stored as a plain string. Every other argument stays wrapped in its
            // Option, so a field left at default can be told apart from one set explicitly, and
            // that decides whether the converter writes it.
            Username = username;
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
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<VisibilityEnum?> VisibilityOption { get; private set; }

        /// <summary>
        /// Gets or Sets Visibility
        /// </summary>
        [JsonPropertyName("visibility")]
        public VisibilityEnum? Visibility { get { return this.VisibilityOption; } set { this.VisibilityOption = new Option<VisibilityEnum?>(value); } }

        /// <summary>
        /// Username must be set
        /// </summary>
        /// <value>Username must be set</value>
        [JsonPropertyName("username")]
        public string Username { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> DescriptionOption { get; private set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [JsonPropertyName("description")]
        public string Description { get { return this.DescriptionOption; } set { this.DescriptionOption = new Option<string>(value); } }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> EmailOption { get; private set; }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        [JsonPropertyName("email")]
        public string Email { get { return this.EmailOption; } set { this.EmailOption = new Option<string>(value); } }

        /// <summary>
        /// Gets or Sets FullName
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> FullNameOption { get; private set; }

        /// <summary>
        /// Gets or Sets FullName
        /// </summary>
        [JsonPropertyName("full_name")]
        public string FullName { get { return this.FullNameOption; } set { this.FullNameOption = new Option<string>(value); } }

        /// <summary>
        /// Gets or Sets Location
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> LocationOption { get; private set; }

        /// <summary>
        /// Gets or Sets Location
        /// </summary>
        [JsonPropertyName("location")]
        public string Location { get { return this.LocationOption; } set { this.LocationOption = new Option<string>(value); } }

        /// <summary>
        /// Gets or Sets RepoAdminChangeTeamAccess
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<bool?> RepoAdminChangeTeamAccessOption { get; private set; }

        /// <summary>
        /// Gets or Sets RepoAdminChangeTeamAccess
        /// </summary>
        [JsonPropertyName("repo_admin_change_team_access")]
        public bool? RepoAdminChangeTeamAccess { get { return this.RepoAdminChangeTeamAccessOption; } set { this.RepoAdminChangeTeamAccessOption = new Option<bool?>(value); } }

        /// <summary>
        /// Gets or Sets Website
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JsonIgnore]
        public Option<string> WebsiteOption { get; private set; }

        /// <summary>
        /// Gets or Sets Website
        /// </summary>
        [JsonPropertyName("website")]
        public string Website { get { return this.WebsiteOption; } set { this.WebsiteOption = new Option<string>(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null field appends nothing after its label, so "Description: " with no text
            // follows. Visibility prints the enum member name, for example "Limited", not the
            // lowercase JSON value.
            StringBuilder sb = new StringBuilder();
            sb.Append("class CreateOrgOption {\n");
            sb.Append("  Username: ").Append(Username).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  Email: ").Append(Email).Append("\n");
            sb.Append("  FullName: ").Append(FullName).Append("\n");
            sb.Append("  Location: ").Append(Location).Append("\n");
            // A null bool prints nothing. A set value prints "True" or "False" with a capital
            // letter, unlike the JSON form.
            sb.Append("  RepoAdminChangeTeamAccess: ").Append(RepoAdminChangeTeamAccess).Append("\n");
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
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // This declares no rules, so validation through IValidatableObject always succeeds for
            // this type. The username requirement is checked by CreateOrgOptionJsonConverter, not
            // here.
            yield break;
        }
    }
}
