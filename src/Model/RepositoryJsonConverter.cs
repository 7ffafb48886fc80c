/*
 * Converts Repository objects to and from JSON with System.Text.Json, mapping snake_case JSON
 * names to one Client.Option per field. Read walks the token stream once and keeps only properties
 * one level below its starting token. It stores each recognised value in an Option, then rejects
 * explicit nulls for every field after the loop and passes all options to the Repository
 * constructor. Write wraps WriteProperties in object braces. WriteProperties first refuses
 * set-but-null reference fields, then emits the set options in a fixed order, and the four static
 * format strings shape only the dates it writes.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Mivaza.Net.Model;

/// <summary>
/// Converter for type <see cref="Repository" />
/// </summary>
public class RepositoryJsonConverter
    : JsonConverter<Repository>
{
    /// <summary>
    /// Format strings used only by WriteProperties when it turns the four DateTime fields into
    /// text; Read never consults them and leaves date parsing to JsonSerializer. They are static
    /// with public setters, so one assignment changes the output of every converter instance in the
    /// process, including ones already registered in serializer options. The quoted pieces are
    /// literal separators, so the pattern writes the date, a 'T', the time with seconds, a dot,
    /// seven fraction digits, then K: 'Z' for a UTC DateTime, an offset such as +02:00 for a Local
    /// one, and nothing for an Unspecified one.
    /// </summary>
    public static string ArchivedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
    /// <summary>
    /// Each date field has its own format property, so one can be changed without altering the
    /// others. The fffffff part always writes exactly seven digits, padding with zeros: half a
    /// second past the minute is written as the seconds followed by .5000000.
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
    public static string MirrorUpdatedFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";
    public static string UpdatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";


   /// <summary>
   /// Deserializes json to <see cref="Repository" />
   /// </summary>
   /// <exception cref="JsonException"></exception>
   /// <exception cref="NotSupportedException"></exception>
   public override Repository? Read(
       ref Utf8JsonReader utf8JsonReader,
       System.Type typeToConvert,
       JsonSerializerOptions jsonSerializerOptions)
    {

        // Depth of the token the converter was entered on. The loop uses it twice: to recognise
        // the end token that closes this value, and to tell this object's own properties, which
        // sit exactly one level deeper, from names inside nested values.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // The converter accepts being positioned either on the object's opening brace or on a
        // property name. Any other token, such as a bare number or string where a repository
        // object is expected, fails here before a single field is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.PropertyName)
        {
            throw new JsonException();
        }

        // Remembered because the stop condition below depends on how reading began: an object
        // start ends at its own EndObject, while a property-name start ends at an EndArray found
        // at the same depth.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // A field absent from the JSON keeps this default value and is handed to the constructor
        // as is. A field that appears with a JSON null is instead wrapped as a new Option holding
        // null, and the checks after the loop reject it, so absent and explicitly null are treated
        // differently.
        Client.Option<bool?> allowFastForwardOnlyMergeOption = default;
        Client.Option<bool?> allowMergeCommitsOption = default;
        Client.Option<bool?> allowRebaseOption = default;
        Client.Option<bool?> allowRebaseExplicitOption = default;
        Client.Option<bool?> allowRebaseUpdateOption = default;
        Client.Option<bool?> allowSquashMergeOption = default;
        Client.Option<bool?> archivedOption = default;
        Client.Option<DateTime?> archivedAtOption = default;
        Client.Option<string?> avatarUrlOption = default;
        Client.Option<string?> cloneUrlOption = default;
        Client.Option<DateTime?> createdAtOption = default;
        Client.Option<bool?> defaultAllowMaintainerEditOption = default;
        Client.Option<string?> defaultBranchOption = default;
        Client.Option<bool?> defaultDeleteBranchAfterMergeOption = default;
        Client.Option<string?> defaultMergeStyleOption = default;
        Client.Option<string?> descriptionOption = default;
        Client.Option<bool?> emptyOption = default;
        Client.Option<ExternalTracker?> externalTrackerOption = default;
        Client.Option<ExternalWiki?> externalWikiOption = default;
        Client.Option<bool?> forkOption = default;
        Client.Option<long?> forksCountOption = default;
        Client.Option<string?> fullNameOption = default;
        Client.Option<bool?> hasActionsOption = default;
        Client.Option<bool?> hasIssuesOption = default;
        Client.Option<bool?> hasPackagesOption = default;
        Client.Option<bool?> hasProjectsOption = default;
        Client.Option<bool?> hasPullRequestsOption = default;
        Client.Option<bool?> hasReleasesOption = default;
        Client.Option<bool?> hasWikiOption = default;
        Client.Option<string?> htmlUrlOption = default;
        Client.Option<long?> idOption = default;
        Client.Option<bool?> ignoreWhitespaceConflictsOption = default;
        Client.Option<bool?> varInternalOption = default;
        Client.Option<InternalTracker?> internalTrackerOption = default;
        Client.Option<string?> languageOption = default;
        Client.Option<string?> languagesUrlOption = default;
        Client.Option<List<string>?> licensesOption = default;
        Client.Option<string?> linkOption = default;
        Client.Option<bool?> mirrorOption = default;
        Client.Option<string?> mirrorIntervalOption = default;
        Client.Option<DateTime?> mirrorUpdatedOption = default;
        Client.Option<string?> nameOption = default;
        Client.Option<Repository.ObjectFormatNameEnum?> objectFormatNameOption = default;
        Client.Option<long?> openIssuesCountOption = default;
        Client.Option<long?> openPrCounterOption = default;
        Client.Option<string?> originalUrlOption = default;
        Client.Option<User?> ownerOption = default;
        Client.Option<Repository?> parentOption = default;
        Client.Option<Permission?> permissionsOption = default;
        Client.Option<bool?> varPrivateOption = default;
        Client.Option<string?> projectsModeOption = default;
        Client.Option<long?> releaseCounterOption = default;
        Client.Option<RepoTransfer?> repoTransferOption = default;
        Client.Option<long?> sizeOption = default;
        Client.Option<string?> sshUrlOption = default;
        Client.Option<long?> starsCountOption = default;
        Client.Option<bool?> templateOption = default;
        Client.Option<List<string>?> topicsOption = default;
        Client.Option<DateTime?> updatedAtOption = default;
        Client.Option<string?> urlOption = default;
        Client.Option<long?> watchersCountOption = default;
        Client.Option<string?> websiteOption = default;

        // Advances one token at a time. Any value not consumed by a case below, such as the object
        // of an unknown property, is walked through token by token, because the loop only stops
        // when the end condition matches.
        while (utf8JsonReader.Read())
        {
            // Ends at the closing token at the starting depth. Example: entered on StartObject at
            // depth 0, an unknown property's nested object closes with an EndObject at depth 1,
            // which does not match, and only the repository's own closing brace at depth 0 ends
            // the loop.
            if ((startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth) ||
                (startingTokenType == JsonTokenType.PropertyName && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth))
            {
                // Leaves the reader on the end token itself; for an object start that is the
                // closing brace of the repository, the position System.Text.Json expects a
                // converter to finish on.
                break;
            }

            // Only names exactly one level below the start are matched. Example: with the
            // repository starting at depth 0, an unknown property "extra": {"id": 5} puts that
            // inner "id" at depth 2, so it is skipped and cannot overwrite the repository's own
            // id.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName
                && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                // The name is matched exactly and case-sensitively by the switch below; "Name" or
                // "fullName" would fall to the default case. If a name occurs twice, the later
                // value replaces the earlier one.
                var localVarJsonPropertyName = utf8JsonReader.GetString();
                // Moves from the property name onto its value, so every case below starts
                // positioned on the value token. Scalar cases read it in place and the next Read
                // of the outer loop moves past it; object and array cases consume the whole value.
                utf8JsonReader.Read();

                switch (localVarJsonPropertyName)
                {
                    case "allow_fast_forward_only_merge":
                        // Pattern shared by every bool field: a Null token becomes a set Option
                        // holding null, True or False is read with GetBoolean, and any other
                        // token, such as the string "true" or the number 1, makes GetBoolean
                        // throw.
                        allowFastForwardOnlyMergeOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "allow_merge_commits":
                        allowMergeCommitsOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "allow_rebase":
                        allowRebaseOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "allow_rebase_explicit":
                        allowRebaseExplicitOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "allow_rebase_update":
                        allowRebaseUpdateOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "allow_squash_merge":
                        allowSquashMergeOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "archived":
                        archivedOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "archived_at":
                        // Date fields go through JsonSerializer into a non-nullable DateTime, so
                        // the accepted text is whatever the serializer's own DateTime handling
                        // accepts, not ArchivedAtFormat. A JSON null here throws JsonException
                        // inside this call, because null cannot be stored in a DateTime.
                        archivedAtOption = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "avatar_url":
                        // Pattern shared by every string field: GetString returns null for a Null
                        // token, and the '!' only silences the compiler's nullable warning, so
                        // null is still stored and then refused after the loop. A number or
                        // boolean token makes GetString throw.
                        avatarUrlOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "clone_url":
                        cloneUrlOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "created_at":
                        createdAtOption = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "default_allow_maintainer_edit":
                        defaultAllowMaintainerEditOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "default_branch":
                        defaultBranchOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "default_delete_branch_after_merge":
                        defaultDeleteBranchAfterMergeOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "default_merge_style":
                        defaultMergeStyleOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "description":
                        descriptionOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "empty":
                        emptyOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "external_tracker":
                        // Nested objects are read by JsonSerializer with the same options, which
                        // consumes the whole value and leaves the reader on its closing brace, so
                        // the outer loop resumes at the repository's next property. A JSON null
                        // here yields a set Option holding null, which the check after the loop
                        // rejects.
                        externalTrackerOption = new Client.Option<ExternalTracker?>(JsonSerializer.Deserialize<ExternalTracker>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "external_wiki":
                        externalWikiOption = new Client.Option<ExternalWiki?>(JsonSerializer.Deserialize<ExternalWiki>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "fork":
                        forkOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "forks_count":
                        // Pattern shared by every long field: Null becomes a set Option holding
                        // null; otherwise GetInt64 needs a Number token that fits a 64-bit signed
                        // integer, so 12 is accepted while 1.5 or a quoted "12" throws.
                        forksCountOption = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "full_name":
                        fullNameOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "has_actions":
                        hasActionsOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "has_issues":
                        hasIssuesOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "has_packages":
                        hasPackagesOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "has_projects":
                        hasProjectsOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "has_pull_requests":
                        hasPullRequestsOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "has_releases":
                        hasReleasesOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "has_wiki":
                        hasWikiOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "html_url":
                        htmlUrlOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "id":
                        idOption = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "ignore_whitespace_conflicts":
                        ignoreWhitespaceConflictsOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "internal":
                        varInternalOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "internal_tracker":
                        internalTrackerOption = new Client.Option<InternalTracker?>(JsonSerializer.Deserialize<InternalTracker>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "language":
                        languageOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "languages_url":
                        languagesUrlOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "licenses":
                        // Arrays are deserialized whole by JsonSerializer into a list. An empty
                        // array gives a set Option with an empty list, which passes the null
                        // check, while JSON null gives a set Option holding null, which does not.
                        licensesOption = new Client.Option<List<string>?>(JsonSerializer.Deserialize<List<string>?>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "link":
                        linkOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "mirror":
                        mirrorOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "mirror_interval":
                        mirrorIntervalOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "mirror_updated":
                        mirrorUpdatedOption = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "name":
                        nameOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "object_format_name":
                        // Unlike the other string fields, a JSON null here leaves the option
                        // unset, as if the property were absent, so object_format_name: null never
                        // reaches the null check after the loop. A number or boolean token still
                        // makes GetString throw.
                        string? objectFormatNameRawValue = utf8JsonReader.GetString();
                        if (objectFormatNameRawValue != null)
                            objectFormatNameOption = new Client.Option<Repository.ObjectFormatNameEnum?>(Repository.ObjectFormatNameEnumFromStringOrDefault(objectFormatNameRawValue));
                        break;
                    case "open_issues_count":
                        openIssuesCountOption = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "open_pr_counter":
                        openPrCounterOption = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "original_url":
                        originalUrlOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "owner":
                        ownerOption = new Client.Option<User?>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "parent":
                        // parent is itself a Repository and is read through JsonSerializer with
                        // the same options, so a chain of parents is followed to whatever depth
                        // the JSON holds, one nested call per level, each returning before this
                        // object's remaining properties are read.
                        parentOption = new Client.Option<Repository?>(JsonSerializer.Deserialize<Repository>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "permissions":
                        permissionsOption = new Client.Option<Permission?>(JsonSerializer.Deserialize<Permission>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "private":
                        varPrivateOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "projects_mode":
                        projectsModeOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "release_counter":
                        releaseCounterOption = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "repo_transfer":
                        repoTransferOption = new Client.Option<RepoTransfer?>(JsonSerializer.Deserialize<RepoTransfer>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "size":
                        sizeOption = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "ssh_url":
                        sshUrlOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "stars_count":
                        starsCountOption = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "template":
                        templateOption = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "topics":
                        topicsOption = new Client.Option<List<string>?>(JsonSerializer.Deserialize<List<string>?>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "updated_at":
                        updatedAtOption = new Client.Option<DateTime?>(JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "url":
                        urlOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    case "watchers_count":
                        watchersCountOption = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "website":
                        websiteOption = new Client.Option<string?>(utf8JsonReader.GetString()!);
                        break;
                    // Unrecognised names are ignored. Their value token stays current; if it opens
                    // an object or array, the outer loop walks through its contents, and the depth
                    // check keeps inner names from being matched.
                    default:
                        break;
                }
            }
        }

        // These checks run only after the whole object has been read, so every field is parsed
        // before any is rejected, and the first null field in this listed order decides which name
        // the ArgumentNullException carries. An absent field passes, because its Option was never
        // set.
        if (allowFastForwardOnlyMergeOption.IsSet && allowFastForwardOnlyMergeOption.Value == null)
            throw new ArgumentNullException("allowFastForwardOnlyMerge", "Property is not nullable for class Repository.");

        if (allowMergeCommitsOption.IsSet && allowMergeCommitsOption.Value == null)
            throw new ArgumentNullException("allowMergeCommits", "Property is not nullable for class Repository.");

        if (allowRebaseOption.IsSet && allowRebaseOption.Value == null)
            throw new ArgumentNullException("allowRebase", "Property is not nullable for class Repository.");

        if (allowRebaseExplicitOption.IsSet && allowRebaseExplicitOption.Value == null)
            throw new ArgumentNullException("allowRebaseExplicit", "Property is not nullable for class Repository.");

        if (allowRebaseUpdateOption.IsSet && allowRebaseUpdateOption.Value == null)
            throw new ArgumentNullException("allowRebaseUpdate", "Property is not nullable for class Repository.");

        if (allowSquashMergeOption.IsSet && allowSquashMergeOption.Value == null)
            throw new ArgumentNullException("allowSquashMerge", "Property is not nullable for class Repository.");

        if (archivedOption.IsSet && archivedOption.Value == null)
            throw new ArgumentNullException("archived", "Property is not nullable for class Repository.");

        if (archivedAtOption.IsSet && archivedAtOption.Value == null)
            throw new ArgumentNullException("archivedAt", "Property is not nullable for class Repository.");

        if (avatarUrlOption.IsSet && avatarUrlOption.Value == null)
            throw new ArgumentNullException("avatarUrl", "Property is not nullable for class Repository.");

        if (cloneUrlOption.IsSet && cloneUrlOption.Value == null)
            throw new ArgumentNullException("cloneUrl", "Property is not nullable for class Repository.");

        if (createdAtOption.IsSet && createdAtOption.Value == null)
            throw new ArgumentNullException("createdAt", "Property is not nullable for class Repository.");

        if (defaultAllowMaintainerEditOption.IsSet && defaultAllowMaintainerEditOption.Value == null)
            throw new ArgumentNullException("defaultAllowMaintainerEdit", "Property is not nullable for class Repository.");

        if (defaultBranchOption.IsSet && defaultBranchOption.Value == null)
            throw new ArgumentNullException("defaultBranch", "Property is not nullable for class Repository.");

        if (defaultDeleteBranchAfterMergeOption.IsSet && defaultDeleteBranchAfterMergeOption.Value == null)
            throw new ArgumentNullException("defaultDeleteBranchAfterMerge", "Property is not nullable for class Repository.");

        if (defaultMergeStyleOption.IsSet && defaultMergeStyleOption.Value == null)
            throw new ArgumentNullException("defaultMergeStyle", "Property is not nullable for class Repository.");

        if (descriptionOption.IsSet && descriptionOption.Value == null)
            throw new ArgumentNullException("description", "Property is not nullable for class Repository.");

        if (emptyOption.IsSet && emptyOption.Value == null)
            throw new ArgumentNullException("empty", "Property is not nullable for class Repository.");

        if (externalTrackerOption.IsSet && externalTrackerOption.Value == null)
            throw new ArgumentNullException("externalTracker", "Property is not nullable for class Repository.");

        if (externalWikiOption.IsSet && externalWikiOption.Value == null)
            throw new ArgumentNullException("externalWiki", "Property is not nullable for class Repository.");

        if (forkOption.IsSet && forkOption.Value == null)
            throw new ArgumentNullException("fork", "Property is not nullable for class Repository.");

        if (forksCountOption.IsSet && forksCountOption.Value == null)
            throw new ArgumentNullException("forksCount", "Property is not nullable for class Repository.");

        if (fullNameOption.IsSet && fullNameOption.Value == null)
            throw new ArgumentNullException("fullName", "Property is not nullable for class Repository.");

        if (hasActionsOption.IsSet && hasActionsOption.Value == null)
            throw new ArgumentNullException("hasActions", "Property is not nullable for class Repository.");

        if (hasIssuesOption.IsSet && hasIssuesOption.Value == null)
            throw new ArgumentNullException("hasIssues", "Property is not nullable for class Repository.");

        if (hasPackagesOption.IsSet && hasPackagesOption.Value == null)
            throw new ArgumentNullException("hasPackages", "Property is not nullable for class Repository.");

        if (hasProjectsOption.IsSet && hasProjectsOption.Value == null)
            throw new ArgumentNullException("hasProjects", "Property is not nullable for class Repository.");

        if (hasPullRequestsOption.IsSet && hasPullRequestsOption.Value == null)
            throw new ArgumentNullException("hasPullRequests", "Property is not nullable for class Repository.");

        if (hasReleasesOption.IsSet && hasReleasesOption.Value == null)
            throw new ArgumentNullException("hasReleases", "Property is not nullable for class Repository.");

        if (hasWikiOption.IsSet && hasWikiOption.Value == null)
            throw new ArgumentNullException("hasWiki", "Property is not nullable for class Repository.");

        if (htmlUrlOption.IsSet && htmlUrlOption.Value == null)
            throw new ArgumentNullException("htmlUrl", "Property is not nullable for class Repository.");

        if (idOption.IsSet && idOption.Value == null)
            throw new ArgumentNullException("id", "Property is not nullable for class Repository.");

        if (ignoreWhitespaceConflictsOption.IsSet && ignoreWhitespaceConflictsOption.Value == null)
            throw new ArgumentNullException("ignoreWhitespaceConflicts", "Property is not nullable for class Repository.");

        // The names passed here and for varPrivate below are the local variable names, not the
        // JSON names "internal" and "private", so an error message for those fields differs from
        // the property seen in the input.
        if (varInternalOption.IsSet && varInternalOption.Value == null)
            throw new ArgumentNullException("varInternal", "Property is not nullable for class Repository.");

        if (internalTrackerOption.IsSet && internalTrackerOption.Value == null)
            throw new ArgumentNullException("internalTracker", "Property is not nullable for class Repository.");

        if (languageOption.IsSet && languageOption.Value == null)
            throw new ArgumentNullException("language", "Property is not nullable for class Repository.");

        if (languagesUrlOption.IsSet && languagesUrlOption.Value == null)
            throw new ArgumentNullException("languagesUrl", "Property is not nullable for class Repository.");

        if (licensesOption.IsSet && licensesOption.Value == null)
            throw new ArgumentNullException("licenses", "Property is not nullable for class Repository.");

        if (linkOption.IsSet && linkOption.Value == null)
            throw new ArgumentNullException("link", "Property is not nullable for class Repository.");

        if (mirrorOption.IsSet && mirrorOption.Value == null)
            throw new ArgumentNullException("mirror", "Property is not nullable for class Repository.");

        if (mirrorIntervalOption.IsSet && mirrorIntervalOption.Value == null)
            throw new ArgumentNullException("mirrorInterval", "Property is not nullable for class Repository.");

        if (mirrorUpdatedOption.IsSet && mirrorUpdatedOption.Value == null)
            throw new ArgumentNullException("mirrorUpdated", "Property is not nullable for class Repository.");

        if (nameOption.IsSet && nameOption.Value == null)
            throw new ArgumentNullException("name", "Property is not nullable for class Repository.");

        if (objectFormatNameOption.IsSet && objectFormatNameOption.Value == null)
            throw new ArgumentNullException("objectFormatName", "Property is not nullable for class Repository.");

        if (openIssuesCountOption.IsSet && openIssuesCountOption.Value == null)
            throw new ArgumentNullException("openIssuesCount", "Property is not nullable for class Repository.");

        if (openPrCounterOption.IsSet && openPrCounterOption.Value == null)
            throw new ArgumentNullException("openPrCounter", "Property is not nullable for class Repository.");

        if (originalUrlOption.IsSet && originalUrlOption.Value == null)
            throw new ArgumentNullException("originalUrl", "Property is not nullable for class Repository.");

        if (ownerOption.IsSet && ownerOption.Value == null)
            throw new ArgumentNullException("owner", "Property is not nullable for class Repository.");

        if (parentOption.IsSet && parentOption.Value == null)
            throw new ArgumentNullException("parent", "Property is not nullable for class Repository.");

        if (permissionsOption.IsSet && permissionsOption.Value == null)
            throw new ArgumentNullException("permissions", "Property is not nullable for class Repository.");

        if (varPrivateOption.IsSet && varPrivateOption.Value == null)
            throw new ArgumentNullException("varPrivate", "Property is not nullable for class Repository.");

        if (projectsModeOption.IsSet && projectsModeOption.Value == null)
            throw new ArgumentNullException("projectsMode", "Property is not nullable for class Repository.");

        if (releaseCounterOption.IsSet && releaseCounterOption.Value == null)
            throw new ArgumentNullException("releaseCounter", "Property is not nullable for class Repository.");

        if (repoTransferOption.IsSet && repoTransferOption.Value == null)
            throw new ArgumentNullException("repoTransfer", "Property is not nullable for class Repository.");

        if (sizeOption.IsSet && sizeOption.Value == null)
            throw new ArgumentNullException("size", "Property is not nullable for class Repository.");

        if (sshUrlOption.IsSet && sshUrlOption.Value == null)
            throw new ArgumentNullException("sshUrl", "Property is not nullable for class Repository.");

        if (starsCountOption.IsSet && starsCountOption.Value == null)
            throw new ArgumentNullException("starsCount", "Property is not nullable for class Repository.");

        if (templateOption.IsSet && templateOption.Value == null)
            throw new ArgumentNullException("template", "Property is not nullable for class Repository.");

        if (topicsOption.IsSet && topicsOption.Value == null)
            throw new ArgumentNullException("topics", "Property is not nullable for class Repository.");

        if (updatedAtOption.IsSet && updatedAtOption.Value == null)
            throw new ArgumentNullException("updatedAt", "Property is not nullable for class Repository.");

        if (urlOption.IsSet && urlOption.Value == null)
            throw new ArgumentNullException("url", "Property is not nullable for class Repository.");

        if (watchersCountOption.IsSet && watchersCountOption.Value == null)
            throw new ArgumentNullException("watchersCount", "Property is not nullable for class Repository.");

        if (websiteOption.IsSet && websiteOption.Value == null)
            throw new ArgumentNullException("website", "Property is not nullable for class Repository.");

        // Passes every Option, set or not, positionally in the order they were declared. The
        // Repository constructor's parameters must follow the same order; many neighbours share a
        // type, such as the long run of bool? options, so a swap would still compile but store
        // values in the wrong fields.
        return new Repository(allowFastForwardOnlyMergeOption, allowMergeCommitsOption, allowRebaseOption, allowRebaseExplicitOption, allowRebaseUpdateOption, allowSquashMergeOption, archivedOption, archivedAtOption, avatarUrlOption, cloneUrlOption, createdAtOption, defaultAllowMaintainerEditOption, defaultBranchOption, defaultDeleteBranchAfterMergeOption, defaultMergeStyleOption, descriptionOption, emptyOption, externalTrackerOption, externalWikiOption, forkOption, forksCountOption, fullNameOption, hasActionsOption, hasIssuesOption, hasPackagesOption, hasProjectsOption, hasPullRequestsOption, hasReleasesOption, hasWikiOption, htmlUrlOption, idOption, ignoreWhitespaceConflictsOption, varInternalOption, internalTrackerOption, languageOption, languagesUrlOption, licensesOption, linkOption, mirrorOption, mirrorIntervalOption, mirrorUpdatedOption, nameOption, objectFormatNameOption, openIssuesCountOption, openPrCounterOption, originalUrlOption, ownerOption, parentOption, permissionsOption, varPrivateOption, projectsModeOption, releaseCounterOption, repoTransferOption, sizeOption, sshUrlOption, starsCountOption, templateOption, topicsOption, updatedAtOption, urlOption, watchersCountOption, websiteOption);
    }

    /// <summary>
    /// Serializes a <see cref="Repository" />
    /// </summary>
    public override void Write(
        Utf8JsonWriter writer,
        Repository repository,
        JsonSerializerOptions jsonSerializerOptions)
    {
        // Write opens and closes the object and delegates the body, so WriteProperties can also be
        // called alone to add these fields to an object the caller has already opened.
        writer.WriteStartObject();

        // WriteProperties runs all its null checks before writing any field, so a failure there
        // leaves only this opening brace in the writer and no properties.
        WriteProperties(writer, repository, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes a <see cref="Repository" />
    /// </summary>
    public void WriteProperties(
        Utf8JsonWriter writer,
        Repository repository,
        JsonSerializerOptions jsonSerializerOptions)
    {
        // Validation pass over every reference-typed field (strings, nested objects and lists): a
        // field whose Option is set while its property reads null is refused here, before anything
        // is written, so these fields are never emitted as JSON null. Value-typed fields are not
        // checked in this pass; see the first boolean write below for how they fail.
        if (repository.AvatarUrlOption.IsSet && repository.AvatarUrl == null)
            throw new ArgumentNullException(nameof(repository.AvatarUrl), "Property is required for class Repository.");

        if (repository.CloneUrlOption.IsSet && repository.CloneUrl == null)
            throw new ArgumentNullException(nameof(repository.CloneUrl), "Property is required for class Repository.");

        if (repository.DefaultBranchOption.IsSet && repository.DefaultBranch == null)
            throw new ArgumentNullException(nameof(repository.DefaultBranch), "Property is required for class Repository.");

        if (repository.DefaultMergeStyleOption.IsSet && repository.DefaultMergeStyle == null)
            throw new ArgumentNullException(nameof(repository.DefaultMergeStyle), "Property is required for class Repository.");

        if (repository.DescriptionOption.IsSet && repository.Description == null)
            throw new ArgumentNullException(nameof(repository.Description), "Property is required for class Repository.");

        if (repository.ExternalTrackerOption.IsSet && repository.ExternalTracker == null)
            throw new ArgumentNullException(nameof(repository.ExternalTracker), "Property is required for class Repository.");

        if (repository.ExternalWikiOption.IsSet && repository.ExternalWiki == null)
            throw new ArgumentNullException(nameof(repository.ExternalWiki), "Property is required for class Repository.");

        if (repository.FullNameOption.IsSet && repository.FullName == null)
            throw new ArgumentNullException(nameof(repository.FullName), "Property is required for class Repository.");

        if (repository.HtmlUrlOption.IsSet && repository.HtmlUrl == null)
            throw new ArgumentNullException(nameof(repository.HtmlUrl), "Property is required for class Repository.");

        if (repository.InternalTrackerOption.IsSet && repository.InternalTracker == null)
            throw new ArgumentNullException(nameof(repository.InternalTracker), "Property is required for class Repository.");

        if (repository.LanguageOption.IsSet && repository.Language == null)
            throw new ArgumentNullException(nameof(repository.Language), "Property is required for class Repository.");

        if (repository.LanguagesUrlOption.IsSet && repository.LanguagesUrl == null)
            throw new ArgumentNullException(nameof(repository.LanguagesUrl), "Property is required for class Repository.");

        if (repository.LicensesOption.IsSet && repository.Licenses == null)
            throw new ArgumentNullException(nameof(repository.Licenses), "Property is required for class Repository.");

        if (repository.LinkOption.IsSet && repository.Link == null)
            throw new ArgumentNullException(nameof(repository.Link), "Property is required for class Repository.");

        if (repository.MirrorIntervalOption.IsSet && repository.MirrorInterval == null)
            throw new ArgumentNullException(nameof(repository.MirrorInterval), "Property is required for class Repository.");

        if (repository.NameOption.IsSet && repository.Name == null)
            throw new ArgumentNullException(nameof(repository.Name), "Property is required for class Repository.");

        if (repository.OriginalUrlOption.IsSet && repository.OriginalUrl == null)
            throw new ArgumentNullException(nameof(repository.OriginalUrl), "Property is required for class Repository.");

        if (repository.OwnerOption.IsSet && repository.Owner == null)
            throw new ArgumentNullException(nameof(repository.Owner), "Property is required for class Repository.");

        if (repository.ParentOption.IsSet && repository.Parent == null)
            throw new ArgumentNullException(nameof(repository.Parent), "Property is required for class Repository.");

        if (repository.PermissionsOption.IsSet && repository.Permissions == null)
            throw new ArgumentNullException(nameof(repository.Permissions), "Property is required for class Repository.");

        if (repository.ProjectsModeOption.IsSet && repository.ProjectsMode == null)
            throw new ArgumentNullException(nameof(repository.ProjectsMode), "Property is required for class Repository.");

        if (repository.RepoTransferOption.IsSet && repository.RepoTransfer == null)
            throw new ArgumentNullException(nameof(repository.RepoTransfer), "Property is required for class Repository.");

        if (repository.SshUrlOption.IsSet && repository.SshUrl == null)
            throw new ArgumentNullException(nameof(repository.SshUrl), "Property is required for class Repository.");

        if (repository.TopicsOption.IsSet && repository.Topics == null)
            throw new ArgumentNullException(nameof(repository.Topics), "Property is required for class Repository.");

        if (repository.UrlOption.IsSet && repository.Url == null)
            throw new ArgumentNullException(nameof(repository.Url), "Property is required for class Repository.");

        if (repository.WebsiteOption.IsSet && repository.Website == null)
            throw new ArgumentNullException(nameof(repository.Website), "Property is required for class Repository.");

        // Value-typed fields are written from the Option: the first Value unwraps the Option and
        // the second unwraps the nullable. A set Option holding null therefore makes the second
        // Value throw InvalidOperationException, because the '!' marks change nothing at run time.
        // Unset options write nothing, matching Read's treatment of an absent name as unset, and
        // fields come out in a fixed order that follows the JSON names alphabetically, whatever
        // order they were read in.
        if (repository.AllowFastForwardOnlyMergeOption.IsSet)
            writer.WriteBoolean("allow_fast_forward_only_merge", repository.AllowFastForwardOnlyMergeOption.Value!.Value!);

        if (repository.AllowMergeCommitsOption.IsSet)
            writer.WriteBoolean("allow_merge_commits", repository.AllowMergeCommitsOption.Value!.Value!);

        if (repository.AllowRebaseOption.IsSet)
            writer.WriteBoolean("allow_rebase", repository.AllowRebaseOption.Value!.Value!);

        if (repository.AllowRebaseExplicitOption.IsSet)
            writer.WriteBoolean("allow_rebase_explicit", repository.AllowRebaseExplicitOption.Value!.Value!);

        if (repository.AllowRebaseUpdateOption.IsSet)
            writer.WriteBoolean("allow_rebase_update", repository.AllowRebaseUpdateOption.Value!.Value!);

        if (repository.AllowSquashMergeOption.IsSet)
            writer.WriteBoolean("allow_squash_merge", repository.AllowSquashMergeOption.Value!.Value!);

        if (repository.ArchivedOption.IsSet)
            writer.WriteBoolean("archived", repository.ArchivedOption.Value!.Value!);

        // Dates are written as strings through ToString with the static format and the invariant
        // culture, so the text does not depend on the current thread's culture. The K at the end
        // records the DateTime's Kind: a UTC value ends in 'Z', a Local value in its offset, an
        // Unspecified value in no zone at all.
        if (repository.ArchivedAtOption.IsSet)
            writer.WriteString("archived_at", repository.ArchivedAtOption.Value!.Value!.ToString(ArchivedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        // WriteString would write a JSON null for a null string, but the validation pass has
        // already refused that case, so a set string field always appears here as a JSON string.
        if (repository.AvatarUrlOption.IsSet)
            writer.WriteString("avatar_url", repository.AvatarUrl);

        if (repository.CloneUrlOption.IsSet)
            writer.WriteString("clone_url", repository.CloneUrl);

        if (repository.CreatedAtOption.IsSet)
            writer.WriteString("created_at", repository.CreatedAtOption.Value!.Value!.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (repository.DefaultAllowMaintainerEditOption.IsSet)
            writer.WriteBoolean("default_allow_maintainer_edit", repository.DefaultAllowMaintainerEditOption.Value!.Value!);

        if (repository.DefaultBranchOption.IsSet)
            writer.WriteString("default_branch", repository.DefaultBranch);

        if (repository.DefaultDeleteBranchAfterMergeOption.IsSet)
            writer.WriteBoolean("default_delete_branch_after_merge", repository.DefaultDeleteBranchAfterMergeOption.Value!.Value!);

        if (repository.DefaultMergeStyleOption.IsSet)
            writer.WriteString("default_merge_style", repository.DefaultMergeStyle);

        if (repository.DescriptionOption.IsSet)
            writer.WriteString("description", repository.Description);

        if (repository.EmptyOption.IsSet)
            writer.WriteBoolean("empty", repository.EmptyOption.Value!.Value!);

        if (repository.ExternalTrackerOption.IsSet)
        {
            // The property name is written first because JsonSerializer.Serialize writes only a
            // value. The nested object's shape comes from whatever converter or contract these
            // same options resolve for ExternalTracker.
            writer.WritePropertyName("external_tracker");
            JsonSerializer.Serialize(writer, repository.ExternalTracker, jsonSerializerOptions);
        }
        if (repository.ExternalWikiOption.IsSet)
        {
            writer.WritePropertyName("external_wiki");
            JsonSerializer.Serialize(writer, repository.ExternalWiki, jsonSerializerOptions);
        }
        if (repository.ForkOption.IsSet)
            writer.WriteBoolean("fork", repository.ForkOption.Value!.Value!);

        // Counts and ids are written as JSON integers straight from the long, so 42 appears as 42,
        // without quotes or a decimal point.
        if (repository.ForksCountOption.IsSet)
            writer.WriteNumber("forks_count", repository.ForksCountOption.Value!.Value!);

        if (repository.FullNameOption.IsSet)
            writer.WriteString("full_name", repository.FullName);

        if (repository.HasActionsOption.IsSet)
            writer.WriteBoolean("has_actions", repository.HasActionsOption.Value!.Value!);

        if (repository.HasIssuesOption.IsSet)
            writer.WriteBoolean("has_issues", repository.HasIssuesOption.Value!.Value!);

        if (repository.HasPackagesOption.IsSet)
            writer.WriteBoolean("has_packages", repository.HasPackagesOption.Value!.Value!);

        if (repository.HasProjectsOption.IsSet)
            writer.WriteBoolean("has_projects", repository.HasProjectsOption.Value!.Value!);

        if (repository.HasPullRequestsOption.IsSet)
            writer.WriteBoolean("has_pull_requests", repository.HasPullRequestsOption.Value!.Value!);

        if (repository.HasReleasesOption.IsSet)
            writer.WriteBoolean("has_releases", repository.HasReleasesOption.Value!.Value!);

        if (repository.HasWikiOption.IsSet)
            writer.WriteBoolean("has_wiki", repository.HasWikiOption.Value!.Value!);

        if (repository.HtmlUrlOption.IsSet)
            writer.WriteString("html_url", repository.HtmlUrl);

        if (repository.IdOption.IsSet)
            writer.WriteNumber("id", repository.IdOption.Value!.Value!);

        if (repository.IgnoreWhitespaceConflictsOption.IsSet)
            writer.WriteBoolean("ignore_whitespace_conflicts", repository.IgnoreWhitespaceConflictsOption.Value!.Value!);

        // The JSON "internal" and "private" fields are written from InternalOption and
        // PrivateOption, the Repository properties that hold what Read built in varInternalOption
        // and varPrivateOption.
        if (repository.InternalOption.IsSet)
            writer.WriteBoolean("internal", repository.InternalOption.Value!.Value!);

        if (repository.InternalTrackerOption.IsSet)
        {
            writer.WritePropertyName("internal_tracker");
            JsonSerializer.Serialize(writer, repository.InternalTracker, jsonSerializerOptions);
        }
        if (repository.LanguageOption.IsSet)
            writer.WriteString("language", repository.Language);

        if (repository.LanguagesUrlOption.IsSet)
            writer.WriteString("languages_url", repository.LanguagesUrl);

        if (repository.LicensesOption.IsSet)
        {
            writer.WritePropertyName("licenses");
            JsonSerializer.Serialize(writer, repository.Licenses, jsonSerializerOptions);
        }
        if (repository.LinkOption.IsSet)
            writer.WriteString("link", repository.Link);

        if (repository.MirrorOption.IsSet)
            writer.WriteBoolean("mirror", repository.MirrorOption.Value!.Value!);

        if (repository.MirrorIntervalOption.IsSet)
            writer.WriteString("mirror_interval", repository.MirrorInterval);

        if (repository.MirrorUpdatedOption.IsSet)
            writer.WriteString("mirror_updated", repository.MirrorUpdatedOption.Value!.Value!.ToString(MirrorUpdatedFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (repository.NameOption.IsSet)
            writer.WriteString("name", repository.Name);

        if (repository.ObjectFormatNameOption.IsSet)
        {
            // The enum is turned back into its JSON string by the counterpart of the lookup Read
            // uses. Since Read leaves this option unset for a JSON null, reading
            // object_format_name: null and writing the result back omits the property.
            var objectFormatNameRawValue = Repository.ObjectFormatNameEnumToJsonValue(repository.ObjectFormatNameOption.Value!.Value!);
            writer.WriteString("object_format_name", objectFormatNameRawValue);
        }

        if (repository.OpenIssuesCountOption.IsSet)
            writer.WriteNumber("open_issues_count", repository.OpenIssuesCountOption.Value!.Value!);

        if (repository.OpenPrCounterOption.IsSet)
            writer.WriteNumber("open_pr_counter", repository.OpenPrCounterOption.Value!.Value!);

        if (repository.OriginalUrlOption.IsSet)
            writer.WriteString("original_url", repository.OriginalUrl);

        if (repository.OwnerOption.IsSet)
        {
            writer.WritePropertyName("owner");
            JsonSerializer.Serialize(writer, repository.Owner, jsonSerializerOptions);
        }
        // Parent is a Repository and is serialized with the same options, so the output nests once
        // per level of the parent chain held in memory.
        if (repository.ParentOption.IsSet)
        {
            writer.WritePropertyName("parent");
            JsonSerializer.Serialize(writer, repository.Parent, jsonSerializerOptions);
        }
        if (repository.PermissionsOption.IsSet)
        {
            writer.WritePropertyName("permissions");
            JsonSerializer.Serialize(writer, repository.Permissions, jsonSerializerOptions);
        }
        if (repository.PrivateOption.IsSet)
            writer.WriteBoolean("private", repository.PrivateOption.Value!.Value!);

        if (repository.ProjectsModeOption.IsSet)
            writer.WriteString("projects_mode", repository.ProjectsMode);

        if (repository.ReleaseCounterOption.IsSet)
            writer.WriteNumber("release_counter", repository.ReleaseCounterOption.Value!.Value!);

        if (repository.RepoTransferOption.IsSet)
        {
            writer.WritePropertyName("repo_transfer");
            JsonSerializer.Serialize(writer, repository.RepoTransfer, jsonSerializerOptions);
        }
        if (repository.SizeOption.IsSet)
            writer.WriteNumber("size", repository.SizeOption.Value!.Value!);

        if (repository.SshUrlOption.IsSet)
            writer.WriteString("ssh_url", repository.SshUrl);

        if (repository.StarsCountOption.IsSet)
            writer.WriteNumber("stars_count", repository.StarsCountOption.Value!.Value!);

        if (repository.TemplateOption.IsSet)
            writer.WriteBoolean("template", repository.TemplateOption.Value!.Value!);

        if (repository.TopicsOption.IsSet)
        {
            writer.WritePropertyName("topics");
            // Lists are written as JSON arrays; an empty list writes [] and is kept, which differs
            // from an unset option, which writes no property at all.
            JsonSerializer.Serialize(writer, repository.Topics, jsonSerializerOptions);
        }
        // The static UpdatedAtFormat is read on each call, so a change to it takes effect on the
        // next write, even partway through a run.
        if (repository.UpdatedAtOption.IsSet)
            writer.WriteString("updated_at", repository.UpdatedAtOption.Value!.Value!.ToString(UpdatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (repository.UrlOption.IsSet)
            writer.WriteString("url", repository.Url);

        if (repository.WatchersCountOption.IsSet)
            writer.WriteNumber("watchers_count", repository.WatchersCountOption.Value!.Value!);

        // Last field written. WriteProperties leaves the object open, so Write, or a caller using
        // WriteProperties directly, must close it.
        if (repository.WebsiteOption.IsSet)
            writer.WriteString("website", repository.Website);
    }
}
