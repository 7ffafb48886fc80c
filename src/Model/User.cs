#nullable enable

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// User represents a user
    /// </summary>
    [DataContract(Name = "User")]
    
    [JsonConverter(typeof(UserJsonConverter))]
    public partial class User : IValidatableObject
    {

        /// <summary>
        /// Every argument defaults to an unset Option. Only set fields are written back out, so an
        /// omitted argument drops that key from the JSON instead of writing a default.
        /// </summary>
        [JsonConstructorAttribute]
        public User(Option<bool?> active = default, Option<string?> avatarUrl = default, Option<DateTime?> created = default, Option<string?> description = default, Option<string?> email = default, Option<long?> followersCount = default, Option<long?> followingCount = default, Option<string?> fullName = default, Option<string?> htmlUrl = default, Option<long?> id = default, Option<bool?> isAdmin = default, Option<string?> language = default, Option<DateTime?> lastLogin = default, Option<string?> location = default, Option<string?> login = default, Option<string?> loginName = default, Option<bool?> prohibitLogin = default, Option<bool?> restricted = default, Option<long?> sourceId = default, Option<long?> starredReposCount = default, Option<string?> visibility = default, Option<string?> website = default)
        {
            
            // Options are stored exactly as given, with no null check. A field set to null is only
            // rejected later, when UserJsonConverter writes it.
            ActiveOption = active;
            AvatarUrlOption = avatarUrl;
            // Created is read through JsonSerializer with the caller's options, but written with
            // UserJsonConverter.CreatedFormat. A changed format string therefore changes the
            // output without changing how input is parsed.
            CreatedOption = created;
            DescriptionOption = description;
            EmailOption = email;
            // The counts are signed 64-bit values. Nothing here rejects a negative number.
            FollowersCountOption = followersCount;
            FollowingCountOption = followingCount;
            FullNameOption = fullName;
            HtmlUrlOption = htmlUrl;
            // The reader throws when id arrives as JSON null. An id that is absent is simply left
            // unset, so code using Id must allow for a null.
            IdOption = id;
            IsAdminOption = isAdmin;
            LanguageOption = language;
            // LastLogin follows the same read and write split as Created, using LastLoginFormat
            // for output.
            LastLoginOption = lastLogin;
            LocationOption = location;
            // Login and LoginName are both Option<string?> and sit next to each other in the
            // constructor. Swapping them in a positional call still compiles.
            LoginOption = login;
            // The converter rejects a null login_name on read and on write, but accepts an empty
            // string.
            LoginNameOption = loginName;
            ProhibitLoginOption = prohibitLogin;
            RestrictedOption = restricted;
            SourceIdOption = sourceId;
            StarredReposCountOption = starredReposCount;
            // Visibility is kept as a free string. Any text the server sends is accepted as it is.
            VisibilityOption = visibility;
            WebsiteOption = website;
        }

        /// <summary>
        /// Gets or Sets Active
        /// </summary>
        public Option<bool?> ActiveOption { get; private set; }

        
        /// <summary>
        /// Gets or Sets Active
        /// </summary>
        [JsonPropertyName("active")]
        public bool? Active { get { return this.ActiveOption; } set { this.ActiveOption = new(value); } }

        /// <summary>
        /// Gets or Sets AvatarUrl
        /// </summary>
        public Option<string?> AvatarUrlOption { get; private set; }

        /// <summary>
        /// Gets or Sets AvatarUrl
        /// </summary>
        [JsonPropertyName("avatar_url")]
        public string? AvatarUrl { get { return this.AvatarUrlOption; } set { this.AvatarUrlOption = new(value); } }

        /// <summary>
        /// Gets or Sets Created
        /// </summary>
        public Option<DateTime?> CreatedOption { get; private set; }

        /// <summary>
        /// Gets or Sets Created
        /// </summary>
        [JsonPropertyName("created")]
        public DateTime? Created { get { return this.CreatedOption; } set { this.CreatedOption = new(value); } }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        public Option<string?> DescriptionOption { get; private set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [JsonPropertyName("description")]
        public string? Description { get { return this.DescriptionOption; } set { this.DescriptionOption = new(value); } }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        public Option<string?> EmailOption { get; private set; }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        [JsonPropertyName("email")]
        public string? Email { get { return this.EmailOption; } set { this.EmailOption = new(value); } }

        /// <summary>
        /// Gets or Sets FollowersCount
        /// </summary>
        public Option<long?> FollowersCountOption { get; private set; }

        /// <summary>
        /// Gets or Sets FollowersCount
        /// </summary>
        [JsonPropertyName("followers_count")]
        public long? FollowersCount { get { return this.FollowersCountOption; } set { this.FollowersCountOption = new(value); } }

        /// <summary>
        /// Gets or Sets FollowingCount
        /// </summary>
        public Option<long?> FollowingCountOption { get; private set; }

        /// <summary>
        /// Gets or Sets FollowingCount
        /// </summary>
        [JsonPropertyName("following_count")]
        public long? FollowingCount { get { return this.FollowingCountOption; } set { this.FollowingCountOption = new(value); } }

        /// <summary>
        /// Gets or Sets FullName
        /// </summary>
        public Option<string?> FullNameOption { get; private set; }

        /// <summary>
        /// Gets or Sets FullName
        /// </summary>
        [JsonPropertyName("full_name")]
        public string? FullName { get { return this.FullNameOption; } set { this.FullNameOption = new(value); } }

        /// <summary>
        /// Gets or Sets HtmlUrl
        /// </summary>
        public Option<string?> HtmlUrlOption { get; private set; }

        /// <summary>
        /// Gets or Sets HtmlUrl
        /// </summary>
        [JsonPropertyName("html_url")]
        public string? HtmlUrl { get { return this.HtmlUrlOption; } set { this.HtmlUrlOption = new(value); } }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        public Option<long?> IdOption { get; private set; }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [JsonPropertyName("id")]
        public long? Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

        /// <summary>
        /// Gets or Sets IsAdmin
        /// </summary>
        public Option<bool?> IsAdminOption { get; private set; }

        /// <summary>
        /// Gets or Sets IsAdmin
        /// </summary>
        [JsonPropertyName("is_admin")]
        public bool? IsAdmin { get { return this.IsAdminOption; } set { this.IsAdminOption = new(value); } }

        /// <summary>
        /// Gets or Sets Language
        /// </summary>
        public Option<string?> LanguageOption { get; private set; }

        /// <summary>
        /// Gets or Sets Language
        /// </summary>
        [JsonPropertyName("language")]
        public string? Language { get { return this.LanguageOption; } set { this.LanguageOption = new(value); } }

        /// <summary>
        /// Gets or Sets LastLogin
        /// </summary>
        public Option<DateTime?> LastLoginOption { get; private set; }

        /// <summary>
        /// Gets or Sets LastLogin
        /// </summary>
        [JsonPropertyName("last_login")]
        public DateTime? LastLogin { get { return this.LastLoginOption; } set { this.LastLoginOption = new(value); } }

        /// <summary>
        /// Gets or Sets Location
        /// </summary>
        public Option<string?> LocationOption { get; private set; }

        /// <summary>
        /// Gets or Sets Location
        /// </summary>
        [JsonPropertyName("location")]
        public string? Location { get { return this.LocationOption; } set { this.LocationOption = new(value); } }

        /// <summary>
        /// Gets or Sets Login
        /// </summary>
        public Option<string?> LoginOption { get; private set; }

        /// <summary>
        /// Gets or Sets Login
        /// </summary>
        [JsonPropertyName("login")]
        public string? Login { get { return this.LoginOption; } set { this.LoginOption = new(value); } }

        /// <summary>
        /// Gets or Sets LoginName
        /// </summary>
        public Option<string?> LoginNameOption { get; private set; }

        /// <summary>
        /// Gets or Sets LoginName
        /// </summary>
        [JsonPropertyName("login_name")]
        public string? LoginName { get { return this.LoginNameOption; } set { this.LoginNameOption = new(value); } }

        /// <summary>
        /// Gets or Sets ProhibitLogin
        /// </summary>
        public Option<bool?> ProhibitLoginOption { get; private set; }

        /// <summary>
        /// Gets or Sets ProhibitLogin
        /// </summary>
        [JsonPropertyName("prohibit_login")]
        public bool? ProhibitLogin { get { return this.ProhibitLoginOption; } set { this.ProhibitLoginOption = new(value); } }

        /// <summary>
        /// Gets or Sets Restricted
        /// </summary>
        public Option<bool?> RestrictedOption { get; private set; }

        /// <summary>
        /// Gets or Sets Restricted
        /// </summary>
        [JsonPropertyName("restricted")]
        public bool? Restricted { get { return this.RestrictedOption; } set { this.RestrictedOption = new(value); } }

        /// <summary>
        /// Gets or Sets SourceId
        /// </summary>
        public Option<long?> SourceIdOption { get; private set; }

        /// <summary>
        /// Gets or Sets SourceId
        /// </summary>
        [JsonPropertyName("source_id")]
        public long? SourceId { get { return this.SourceIdOption; } set { this.SourceIdOption = new(value); } }

        /// <summary>
        /// Gets or Sets StarredReposCount
        /// </summary>
        public Option<long?> StarredReposCountOption { get; private set; }

        /// <summary>
        /// Gets or Sets StarredReposCount
        /// </summary>
        [JsonPropertyName("starred_repos_count")]
        public long? StarredReposCount { get { return this.StarredReposCountOption; } set { this.StarredReposCountOption = new(value); } }

        /// <summary>
        /// Gets or Sets Visibility
        /// </summary>
        public Option<string?> VisibilityOption { get; private set; }

        /// <summary>
        /// Gets or Sets Visibility
        /// </summary>
        [JsonPropertyName("visibility")]
        public string? Visibility { get { return this.VisibilityOption; } set { this.VisibilityOption = new(value); } }

        /// <summary>
        /// Gets or Sets Website
        /// </summary>
        public Option<string?> WebsiteOption { get; private set; }

        /// <summary>
        /// Gets or Sets Website
        /// </summary>
        [JsonPropertyName("website")]
        public string? Website { get { return this.WebsiteOption; } set { this.WebsiteOption = new(value); } }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }
}
