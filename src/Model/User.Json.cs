/*
 * Converts User objects to and from JSON for System.Text.Json, tracking through Option wrappers
 * which properties were present. Read walks the tokens of one object and keeps only the 22 known
 * top-level keys. It wraps each value in an Option, rejects explicit nulls and builds the User
 * through its constructor. Write opens an object and hands off to WriteProperties, which emits
 * only properties whose Option is set, so a key absent on input stays absent on output. The two
 * static format strings are shared by every converter instance and are used only when writing the
 * two timestamps.
 */
#nullable enable

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Custom JsonConverter for the User to handle Option references and properties.
    /// </summary>
    public class UserJsonConverter : JsonConverter<User>
    {
        /// <summary>
        /// The format to use to serialize Created.
        /// </summary>
        public static string CreatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
        
        /// <summary>
        /// The format to use to serialize LastLogin.
        /// </summary>
        public static string LastLoginFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
        
        /// <summary>
        /// Deserializes json to <see cref="User"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override User Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token. The loop below uses it both to find the matching end
            // token and to accept only property names that belong directly to this object (one
            // level deeper), passing over those of nested values.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // The reader must already sit on the value's first token; a scalar or null value here
            // is refused with a JsonException before anything is consumed.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // Kept so the loop stops only at an end token of the same kind. An array is accepted
            // and read to its end, but an array holds no property names at the next depth, so no
            // case below matches and every field keeps its default.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // One Option per known key. A key absent from the JSON keeps its default Option and is
            // passed to the constructor that way; WriteProperties later relies on IsSet to decide
            // whether to write it.
            Option<bool?> active = default;
            Option<string?> avatarUrl = default;
            Option<DateTime?> created = default;
            Option<string?> description = default;
            Option<string?> email = default;
            Option<long?> followersCount = default;
            Option<long?> followingCount = default;
            Option<string?> fullName = default;
            Option<string?> htmlUrl = default;
            Option<long?> id = default;
            Option<bool?> isAdmin = default;
            Option<string?> language = default;
            Option<DateTime?> lastLogin = default;
            Option<string?> location = default;
            Option<string?> login = default;
            Option<string?> loginName = default;
            Option<bool?> prohibitLogin = default;
            Option<bool?> restricted = default;
            Option<long?> sourceId = default;
            Option<long?> starredReposCount = default;
            Option<string?> visibility = default;
            Option<string?> website = default;

            // Reads one token at a time through the whole value, including the contents of nested
            // objects and arrays, which are walked over token by token rather than skipped in one
            // step.
            while (utf8JsonReader.Read())
            {
                // Stops at the EndObject whose depth equals the starting depth. For a root object
                // at depth 0 the closing brace is also at depth 0, while braces closing nested
                // objects sit deeper and do not end the loop. This leaves the reader on the
                // value's last token, as a converter's Read must.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Same rule for a value that began as an array.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;
                
                // Only names exactly one level below the start count. In {"id":5,"extra":{"id":9}}
                // the outer id is at depth 1 and is read, while the inner id is at depth 2 and is
                // passed over, so Id ends up 5.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    // Keys are matched by the string switch with exact, case-sensitive comparison,
                    // so "Id" or "ID" falls to the default case.
                    string? localVarPropertyName = utf8JsonReader.GetString();
                    // Moves from the key to its value, so each case reads the value token
                    // directly; for an object or array value the reader now sits on its start
                    // token.
                    utf8JsonReader.Read();

                    // If a key repeats, each occurrence reassigns its Option, so the last value
                    // wins.
                    switch (localVarPropertyName)
                    {
                        case "active":
                            // Booleans: a JSON null becomes an Option holding null, which the
                            // checks further down turn into an exception. Any token other than
                            // true, false or null makes GetBoolean throw
                            // InvalidOperationException.
                            active = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "avatar_url":
                            // Strings: GetString returns null for a JSON null, and the
                            // null-forgiving operator only quiets the compiler, so the null is
                            // stored and rejected later. A non-string token such as a number makes
                            // GetString throw InvalidOperationException.
                            avatarUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "created":
                            // Timestamps go through the serializer's DateTime handling with the
                            // caller's options; CreatedFormat is not used here. With the default
                            // DateTime handling, a JSON null cannot become a DateTime and this
                            // call throws JsonException.
                            created = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "description":
                            description = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "email":
                            email = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "followers_count":
                            // Integers are read as 64-bit values. A number with a fraction or
                            // outside the long range makes GetInt64 throw FormatException, and a
                            // non-number token throws InvalidOperationException.
                            followersCount = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "following_count":
                            followingCount = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "full_name":
                            fullName = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "html_url":
                            htmlUrl = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "id":
                            id = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "is_admin":
                            isAdmin = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "language":
                            language = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "last_login":
                            // Same path as created; LastLoginFormat is not consulted when reading.
                            lastLogin = new Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "location":
                            location = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "login":
                            login = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "login_name":
                            loginName = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "prohibit_login":
                            prohibitLogin = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "restricted":
                            restricted = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "source_id":
                            sourceId = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "starred_repos_count":
                            starredReposCount = new Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                            break;
                        case "visibility":
                            visibility = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "website":
                            website = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        // Unknown keys are ignored. The reader is left on their value's first
                        // token, and the loop then walks through any nested content, whose tokens
                        // fail the depth test above.
                        default:
                            break;
                    }
                }
            }

            // Each check runs only when the Option reports IsSet, so it rejects a key that was
            // given with a null value. For example, "active": null ends here as
            // ArgumentNullException naming active, not as a JsonException.
            if (active.IsSet)
                if (active.Value == null)
                    throw new ArgumentNullException(nameof(active), "Property is not nullable for class User.");

            if (avatarUrl.IsSet)
                if (avatarUrl.Value == null)
                    throw new ArgumentNullException(nameof(avatarUrl), "Property is not nullable for class User.");

            if (created.IsSet)
                if (created.Value == null)
                    throw new ArgumentNullException(nameof(created), "Property is not nullable for class User.");

            if (description.IsSet)
                if (description.Value == null)
                    throw new ArgumentNullException(nameof(description), "Property is not nullable for class User.");

            if (email.IsSet)
                if (email.Value == null)
                    throw new ArgumentNullException(nameof(email), "Property is not nullable for class User.");

            if (followersCount.IsSet)
                if (followersCount.Value == null)
                    throw new ArgumentNullException(nameof(followersCount), "Property is not nullable for class User.");

            if (followingCount.IsSet)
                if (followingCount.Value == null)
                    throw new ArgumentNullException(nameof(followingCount), "Property is not nullable for class User.");

            if (fullName.IsSet)
                if (fullName.Value == null)
                    throw new ArgumentNullException(nameof(fullName), "Property is not nullable for class User.");

            if (htmlUrl.IsSet)
                if (htmlUrl.Value == null)
                    throw new ArgumentNullException(nameof(htmlUrl), "Property is not nullable for class User.");

            if (id.IsSet)
                if (id.Value == null)
                    throw new ArgumentNullException(nameof(id), "Property is not nullable for class User.");

            if (isAdmin.IsSet)
                if (isAdmin.Value == null)
                    throw new ArgumentNullException(nameof(isAdmin), "Property is not nullable for class User.");

            if (language.IsSet)
                if (language.Value == null)
                    throw new ArgumentNullException(nameof(language), "Property is not nullable for class User.");

            if (lastLogin.IsSet)
                if (lastLogin.Value == null)
                    throw new ArgumentNullException(nameof(lastLogin), "Property is not nullable for class User.");

            if (location.IsSet)
                if (location.Value == null)
                    throw new ArgumentNullException(nameof(location), "Property is not nullable for class User.");

            if (login.IsSet)
                if (login.Value == null)
                    throw new ArgumentNullException(nameof(login), "Property is not nullable for class User.");

            if (loginName.IsSet)
                if (loginName.Value == null)
                    throw new ArgumentNullException(nameof(loginName), "Property is not nullable for class User.");

            if (prohibitLogin.IsSet)
                if (prohibitLogin.Value == null)
                    throw new ArgumentNullException(nameof(prohibitLogin), "Property is not nullable for class User.");

            if (restricted.IsSet)
                if (restricted.Value == null)
                    throw new ArgumentNullException(nameof(restricted), "Property is not nullable for class User.");

            if (sourceId.IsSet)
                if (sourceId.Value == null)
                    throw new ArgumentNullException(nameof(sourceId), "Property is not nullable for class User.");

            if (starredReposCount.IsSet)
                if (starredReposCount.Value == null)
                    throw new ArgumentNullException(nameof(starredReposCount), "Property is not nullable for class User.");

            if (visibility.IsSet)
                if (visibility.Value == null)
                    throw new ArgumentNullException(nameof(visibility), "Property is not nullable for class User.");

            if (website.IsSet)
                if (website.Value == null)
                    throw new ArgumentNullException(nameof(website), "Property is not nullable for class User.");

            // Arguments are positional and follow the constructor's parameter order. Eleven of
            // them share the type Option<string?>, so a change in order would still compile and
            // silently swap values.
            return new User(active, avatarUrl, created, description, email, followersCount, followingCount, fullName, htmlUrl, id, isAdmin, language, lastLogin, location, login, loginName, prohibitLogin, restricted, sourceId, starredReposCount, visibility, website);
        }

        /// <summary>
        /// Serializes a <see cref="User"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="user"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, User user, JsonSerializerOptions jsonSerializerOptions)
        {
            // Write owns the enclosing braces, while WriteProperties writes only name/value pairs,
            // so WriteProperties can also add these keys to an object already opened on the
            // writer.
            writer.WriteStartObject();

            WriteProperties(writer, user, jsonSerializerOptions);
            // If WriteProperties throws, this end token is never written and the writer is left
            // with an open object.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="User"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="user"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, User user, JsonSerializerOptions jsonSerializerOptions)
        {
            // The eleven string properties are checked before any property is written, so a string
            // marked as set but holding null throws here with no partial output from this method.
            // Setters such as AvatarUrl wrap whatever value they receive, null included, in a new
            // Option.
            if (user.AvatarUrlOption.IsSet && user.AvatarUrl == null)
                throw new ArgumentNullException(nameof(user.AvatarUrl), "Property is required for class User.");

            if (user.DescriptionOption.IsSet && user.Description == null)
                throw new ArgumentNullException(nameof(user.Description), "Property is required for class User.");

            if (user.EmailOption.IsSet && user.Email == null)
                throw new ArgumentNullException(nameof(user.Email), "Property is required for class User.");

            if (user.FullNameOption.IsSet && user.FullName == null)
                throw new ArgumentNullException(nameof(user.FullName), "Property is required for class User.");

            if (user.HtmlUrlOption.IsSet && user.HtmlUrl == null)
                throw new ArgumentNullException(nameof(user.HtmlUrl), "Property is required for class User.");

            if (user.LanguageOption.IsSet && user.Language == null)
                throw new ArgumentNullException(nameof(user.Language), "Property is required for class User.");

            if (user.LocationOption.IsSet && user.Location == null)
                throw new ArgumentNullException(nameof(user.Location), "Property is required for class User.");

            if (user.LoginOption.IsSet && user.Login == null)
                throw new ArgumentNullException(nameof(user.Login), "Property is required for class User.");

            if (user.LoginNameOption.IsSet && user.LoginName == null)
                throw new ArgumentNullException(nameof(user.LoginName), "Property is required for class User.");

            if (user.VisibilityOption.IsSet && user.Visibility == null)
                throw new ArgumentNullException(nameof(user.Visibility), "Property is required for class User.");

            if (user.WebsiteOption.IsSet && user.Website == null)
                throw new ArgumentNullException(nameof(user.Website), "Property is required for class User.");

            // Properties are written in fixed alphabetical key order, whatever the order of the
            // input. Booleans, integers and timestamps have no guard above: if one is set but
            // null, Value!.Value throws InvalidOperationException from Nullable after the earlier
            // properties were already written.
            if (user.ActiveOption.IsSet)
                writer.WriteBoolean("active", user.ActiveOption.Value!.Value);

            // The guard above has ruled out null for a set string, so a JSON string is written
            // here and never a JSON null.
            if (user.AvatarUrlOption.IsSet)
                writer.WriteString("avatar_url", user.AvatarUrl);

            // Timestamps are written as strings using the static CreatedFormat. By default it
            // gives seven fractional digits and a K suffix: "Z" for a UTC value, an offset such as
            // +02:00 for a Local one, and nothing for Unspecified. The invariant culture keeps the
            // calendar fixed whatever the thread's culture, and changing CreatedFormat affects
            // every converter instance at once.
            if (user.CreatedOption.IsSet)
                writer.WriteString("created", user.CreatedOption.Value!.Value.ToString(CreatedFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (user.DescriptionOption.IsSet)
                writer.WriteString("description", user.Description);

            if (user.EmailOption.IsSet)
                writer.WriteString("email", user.Email);

            // Counts and ids are written as unquoted JSON numbers covering the full long range.
            if (user.FollowersCountOption.IsSet)
                writer.WriteNumber("followers_count", user.FollowersCountOption.Value!.Value);

            if (user.FollowingCountOption.IsSet)
                writer.WriteNumber("following_count", user.FollowingCountOption.Value!.Value);

            if (user.FullNameOption.IsSet)
                writer.WriteString("full_name", user.FullName);

            if (user.HtmlUrlOption.IsSet)
                writer.WriteString("html_url", user.HtmlUrl);

            if (user.IdOption.IsSet)
                writer.WriteNumber("id", user.IdOption.Value!.Value);

            if (user.IsAdminOption.IsSet)
                writer.WriteBoolean("is_admin", user.IsAdminOption.Value!.Value);

            if (user.LanguageOption.IsSet)
                writer.WriteString("language", user.Language);

            // Formatted like created but with LastLoginFormat, so the two timestamps can use
            // different patterns.
            if (user.LastLoginOption.IsSet)
                writer.WriteString("last_login", user.LastLoginOption.Value!.Value.ToString(LastLoginFormat, System.Globalization.CultureInfo.InvariantCulture));

            if (user.LocationOption.IsSet)
                writer.WriteString("location", user.Location);

            if (user.LoginOption.IsSet)
                writer.WriteString("login", user.Login);

            if (user.LoginNameOption.IsSet)
                writer.WriteString("login_name", user.LoginName);

            if (user.ProhibitLoginOption.IsSet)
                writer.WriteBoolean("prohibit_login", user.ProhibitLoginOption.Value!.Value);

            if (user.RestrictedOption.IsSet)
                writer.WriteBoolean("restricted", user.RestrictedOption.Value!.Value);

            if (user.SourceIdOption.IsSet)
                writer.WriteNumber("source_id", user.SourceIdOption.Value!.Value);

            if (user.StarredReposCountOption.IsSet)
                writer.WriteNumber("starred_repos_count", user.StarredReposCountOption.Value!.Value);

            if (user.VisibilityOption.IsSet)
                writer.WriteString("visibility", user.Visibility);

            // Unset properties are left out entirely rather than written as null, so a User read
            // from JSON writes back only the keys it was read with, though values such as
            // timestamps may come out re-formatted.
            if (user.WebsiteOption.IsSet)
                writer.WriteString("website", user.Website);
        }
    }
}
