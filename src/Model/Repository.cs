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
/// Repository represents a repository
/// </summary>
public partial class Repository : IValidatableObject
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
        if (value.Equals("sha1"))
            return ObjectFormatNameEnum.Sha1;

        if (value.Equals("sha256"))
            return ObjectFormatNameEnum.Sha256;

        throw new NotImplementedException($"Could not convert value to type ObjectFormatNameEnum: '{value}'");
    }

    /// <summary>
    /// Returns a <see cref="ObjectFormatNameEnum?"/>
    /// </summary>
    public static ObjectFormatNameEnum? ObjectFormatNameEnumFromStringOrDefault(string value)
    {
        if (value.Equals("sha1"))
            return ObjectFormatNameEnum.Sha1;

        if (value.Equals("sha256"))
            return ObjectFormatNameEnum.Sha256;

        return null;
    }

    /// <summary>
    /// Converts the <see cref="ObjectFormatNameEnum"/> to the json value
    /// </summary>
    public static string ObjectFormatNameEnumToJsonValue(ObjectFormatNameEnum? value)
    {
        if (value == ObjectFormatNameEnum.Sha1)
            return "sha1";

        if (value == ObjectFormatNameEnum.Sha256)
            return "sha256";

        throw new NotImplementedException($"Value could not be handled: '{value}'");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Repository" /> class.
    /// </summary>
    /// <param name="allowFastForwardOnlyMerge">allowFastForwardOnlyMerge</param>
    /// <param name="allowMergeCommits">allowMergeCommits</param>
    /// <param name="allowRebase">allowRebase</param>
    /// <param name="allowRebaseExplicit">allowRebaseExplicit</param>
    /// <param name="allowRebaseUpdate">allowRebaseUpdate</param>
    /// <param name="allowSquashMerge">allowSquashMerge</param>
    /// <param name="archived">archived</param>
    /// <param name="archivedAt">archivedAt</param>
    /// <param name="avatarUrl">avatarUrl</param>
    /// <param name="cloneUrl">cloneUrl</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="defaultAllowMaintainerEdit">defaultAllowMaintainerEdit</param>
    /// <param name="defaultBranch">defaultBranch</param>
    /// <param name="defaultDeleteBranchAfterMerge">defaultDeleteBranchAfterMerge</param>
    /// <param name="defaultMergeStyle">defaultMergeStyle</param>
    /// <param name="description">description</param>
    /// <param name="empty">empty</param>
    /// <param name="externalTracker">externalTracker</param>
    /// <param name="externalWiki">externalWiki</param>
    /// <param name="fork">fork</param>
    /// <param name="forksCount">forksCount</param>
    /// <param name="fullName">fullName</param>
    /// <param name="hasActions">hasActions</param>
    /// <param name="hasIssues">hasIssues</param>
    /// <param name="hasPackages">hasPackages</param>
    /// <param name="hasProjects">hasProjects</param>
    /// <param name="hasPullRequests">hasPullRequests</param>
    /// <param name="hasReleases">hasReleases</param>
    /// <param name="hasWiki">hasWiki</param>
    /// <param name="htmlUrl">htmlUrl</param>
    /// <param name="id">id</param>
    /// <param name="ignoreWhitespaceConflicts">ignoreWhitespaceConflicts</param>
    /// <param name="varInternal">varInternal</param>
    /// <param name="internalTracker">internalTracker</param>
    /// <param name="language">language</param>
    /// <param name="languagesUrl">languagesUrl</param>
    /// <param name="licenses">licenses</param>
    /// <param name="link">link</param>
    /// <param name="mirror">mirror</param>
    /// <param name="mirrorInterval">mirrorInterval</param>
    /// <param name="mirrorUpdated">mirrorUpdated</param>
    /// <param name="name">name</param>
    /// <param name="objectFormatName">objectFormatName</param>
    /// <param name="openIssuesCount">openIssuesCount</param>
    /// <param name="openPrCounter">openPrCounter</param>
    /// <param name="originalUrl">originalUrl</param>
    /// <param name="owner">owner</param>
    /// <param name="parent">parent</param>
    /// <param name="permissions">permissions</param>
    /// <param name="varPrivate">varPrivate</param>
    /// <param name="projectsMode">projectsMode</param>
    /// <param name="releaseCounter">releaseCounter</param>
    /// <param name="repoTransfer">repoTransfer</param>
    /// <param name="size">size</param>
    /// <param name="sshUrl">sshUrl</param>
    /// <param name="starsCount">starsCount</param>
    /// <param name="template">template</param>
    /// <param name="topics">topics</param>
    /// <param name="updatedAt">updatedAt</param>
    /// <param name="url">url</param>
    /// <param name="watchersCount">watchersCount</param>
    /// <param name="website">website</param>
    [JsonConstructor]
    public Repository(Client.Option<bool?> allowFastForwardOnlyMerge = default, Client.Option<bool?> allowMergeCommits = default, Client.Option<bool?> allowRebase = default, Client.Option<bool?> allowRebaseExplicit = default, Client.Option<bool?> allowRebaseUpdate = default, Client.Option<bool?> allowSquashMerge = default, Client.Option<bool?> archived = default, Client.Option<DateTime?> archivedAt = default, Client.Option<string> avatarUrl = default, Client.Option<string> cloneUrl = default, Client.Option<DateTime?> createdAt = default, Client.Option<bool?> defaultAllowMaintainerEdit = default, Client.Option<string> defaultBranch = default, Client.Option<bool?> defaultDeleteBranchAfterMerge = default, Client.Option<string> defaultMergeStyle = default, Client.Option<string> description = default, Client.Option<bool?> empty = default, Client.Option<ExternalTracker> externalTracker = default, Client.Option<ExternalWiki> externalWiki = default, Client.Option<bool?> fork = default, Client.Option<long?> forksCount = default, Client.Option<string> fullName = default, Client.Option<bool?> hasActions = default, Client.Option<bool?> hasIssues = default, Client.Option<bool?> hasPackages = default, Client.Option<bool?> hasProjects = default, Client.Option<bool?> hasPullRequests = default, Client.Option<bool?> hasReleases = default, Client.Option<bool?> hasWiki = default, Client.Option<string> htmlUrl = default, Client.Option<long?> id = default, Client.Option<bool?> ignoreWhitespaceConflicts = default, Client.Option<bool?> varInternal = default, Client.Option<InternalTracker> internalTracker = default, Client.Option<string> language = default, Client.Option<string> languagesUrl = default, Client.Option<List<string>> licenses = default, Client.Option<string> link = default, Client.Option<bool?> mirror = default, Client.Option<string> mirrorInterval = default, Client.Option<DateTime?> mirrorUpdated = default, Client.Option<string> name = default, Client.Option<ObjectFormatNameEnum?> objectFormatName = default, Client.Option<long?> openIssuesCount = default, Client.Option<long?> openPrCounter = default, Client.Option<string> originalUrl = default, Client.Option<User> owner = default, Client.Option<Repository> parent = default, Client.Option<Permission> permissions = default, Client.Option<bool?> varPrivate = default, Client.Option<string> projectsMode = default, Client.Option<long?> releaseCounter = default, Client.Option<RepoTransfer> repoTransfer = default, Client.Option<long?> size = default, Client.Option<string> sshUrl = default, Client.Option<long?> starsCount = default, Client.Option<bool?> template = default, Client.Option<List<string>> topics = default, Client.Option<DateTime?> updatedAt = default, Client.Option<string> url = default, Client.Option<long?> watchersCount = default, Client.Option<string> website = default)
    {
        AllowFastForwardOnlyMergeOption = allowFastForwardOnlyMerge;
        AllowMergeCommitsOption = allowMergeCommits;
        AllowRebaseOption = allowRebase;
        AllowRebaseExplicitOption = allowRebaseExplicit;
        AllowRebaseUpdateOption = allowRebaseUpdate;
        AllowSquashMergeOption = allowSquashMerge;
        ArchivedOption = archived;
        ArchivedAtOption = archivedAt;
        AvatarUrlOption = avatarUrl;
        CloneUrlOption = cloneUrl;
        CreatedAtOption = createdAt;
        DefaultAllowMaintainerEditOption = defaultAllowMaintainerEdit;
        DefaultBranchOption = defaultBranch;
        DefaultDeleteBranchAfterMergeOption = defaultDeleteBranchAfterMerge;
        DefaultMergeStyleOption = defaultMergeStyle;
        DescriptionOption = description;
        EmptyOption = empty;
        ExternalTrackerOption = externalTracker;
        ExternalWikiOption = externalWiki;
        ForkOption = fork;
        ForksCountOption = forksCount;
        FullNameOption = fullName;
        HasActionsOption = hasActions;
        HasIssuesOption = hasIssues;
        HasPackagesOption = hasPackages;
        HasProjectsOption = hasProjects;
        HasPullRequestsOption = hasPullRequests;
        HasReleasesOption = hasReleases;
        HasWikiOption = hasWiki;
        HtmlUrlOption = htmlUrl;
        IdOption = id;
        IgnoreWhitespaceConflictsOption = ignoreWhitespaceConflicts;
        InternalOption = varInternal;
        InternalTrackerOption = internalTracker;
        LanguageOption = language;
        LanguagesUrlOption = languagesUrl;
        LicensesOption = licenses;
        LinkOption = link;
        MirrorOption = mirror;
        MirrorIntervalOption = mirrorInterval;
        MirrorUpdatedOption = mirrorUpdated;
        NameOption = name;
        ObjectFormatNameOption = objectFormatName;
        OpenIssuesCountOption = openIssuesCount;
        OpenPrCounterOption = openPrCounter;
        OriginalUrlOption = originalUrl;
        OwnerOption = owner;
        ParentOption = parent;
        PermissionsOption = permissions;
        PrivateOption = varPrivate;
        ProjectsModeOption = projectsMode;
        ReleaseCounterOption = releaseCounter;
        RepoTransferOption = repoTransfer;
        SizeOption = size;
        SshUrlOption = sshUrl;
        StarsCountOption = starsCount;
        TemplateOption = template;
        TopicsOption = topics;
        UpdatedAtOption = updatedAt;
        UrlOption = url;
        WatchersCountOption = watchersCount;
        WebsiteOption = website;
    }

    /// <summary>
    /// Used to track the state of AllowFastForwardOnlyMerge
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AllowFastForwardOnlyMergeOption { get; private set; }

    /// <summary>
    /// Gets or Sets AllowFastForwardOnlyMerge
    /// </summary>
    [JsonPropertyName("allow_fast_forward_only_merge")]
    public bool? AllowFastForwardOnlyMerge { get { return this.AllowFastForwardOnlyMergeOption; } set { this.AllowFastForwardOnlyMergeOption = new(value); } }

    /// <summary>
    /// Used to track the state of AllowMergeCommits
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AllowMergeCommitsOption { get; private set; }

    /// <summary>
    /// Gets or Sets AllowMergeCommits
    /// </summary>
    [JsonPropertyName("allow_merge_commits")]
    public bool? AllowMergeCommits { get { return this.AllowMergeCommitsOption; } set { this.AllowMergeCommitsOption = new(value); } }

    /// <summary>
    /// Used to track the state of AllowRebase
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AllowRebaseOption { get; private set; }

    /// <summary>
    /// Gets or Sets AllowRebase
    /// </summary>
    [JsonPropertyName("allow_rebase")]
    public bool? AllowRebase { get { return this.AllowRebaseOption; } set { this.AllowRebaseOption = new(value); } }

    /// <summary>
    /// Used to track the state of AllowRebaseExplicit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AllowRebaseExplicitOption { get; private set; }

    /// <summary>
    /// Gets or Sets AllowRebaseExplicit
    /// </summary>
    [JsonPropertyName("allow_rebase_explicit")]
    public bool? AllowRebaseExplicit { get { return this.AllowRebaseExplicitOption; } set { this.AllowRebaseExplicitOption = new(value); } }

    /// <summary>
    /// Used to track the state of AllowRebaseUpdate
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AllowRebaseUpdateOption { get; private set; }

    /// <summary>
    /// Gets or Sets AllowRebaseUpdate
    /// </summary>
    [JsonPropertyName("allow_rebase_update")]
    public bool? AllowRebaseUpdate { get { return this.AllowRebaseUpdateOption; } set { this.AllowRebaseUpdateOption = new(value); } }

    /// <summary>
    /// Used to track the state of AllowSquashMerge
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AllowSquashMergeOption { get; private set; }

    /// <summary>
    /// Gets or Sets AllowSquashMerge
    /// </summary>
    [JsonPropertyName("allow_squash_merge")]
    public bool? AllowSquashMerge { get { return this.AllowSquashMergeOption; } set { this.AllowSquashMergeOption = new(value); } }

    /// <summary>
    /// Used to track the state of Archived
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ArchivedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Archived
    /// </summary>
    [JsonPropertyName("archived")]
    public bool? Archived { get { return this.ArchivedOption; } set { this.ArchivedOption = new(value); } }

    /// <summary>
    /// Used to track the state of ArchivedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> ArchivedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets ArchivedAt
    /// </summary>
    [JsonPropertyName("archived_at")]
    public DateTime? ArchivedAt { get { return this.ArchivedAtOption; } set { this.ArchivedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of AvatarUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> AvatarUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets AvatarUrl
    /// </summary>
    [JsonPropertyName("avatar_url")]
    public string AvatarUrl { get { return this.AvatarUrlOption; } set { this.AvatarUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of CloneUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> CloneUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets CloneUrl
    /// </summary>
    [JsonPropertyName("clone_url")]
    public string CloneUrl { get { return this.CloneUrlOption; } set { this.CloneUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of CreatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets CreatedAt
    /// </summary>
    [JsonPropertyName("created_at")]
    public DateTime? CreatedAt { get { return this.CreatedAtOption; } set { this.CreatedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of DefaultAllowMaintainerEdit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> DefaultAllowMaintainerEditOption { get; private set; }

    /// <summary>
    /// Gets or Sets DefaultAllowMaintainerEdit
    /// </summary>
    [JsonPropertyName("default_allow_maintainer_edit")]
    public bool? DefaultAllowMaintainerEdit { get { return this.DefaultAllowMaintainerEditOption; } set { this.DefaultAllowMaintainerEditOption = new(value); } }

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
    /// Used to track the state of DefaultDeleteBranchAfterMerge
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> DefaultDeleteBranchAfterMergeOption { get; private set; }

    /// <summary>
    /// Gets or Sets DefaultDeleteBranchAfterMerge
    /// </summary>
    [JsonPropertyName("default_delete_branch_after_merge")]
    public bool? DefaultDeleteBranchAfterMerge { get { return this.DefaultDeleteBranchAfterMergeOption; } set { this.DefaultDeleteBranchAfterMergeOption = new(value); } }

    /// <summary>
    /// Used to track the state of DefaultMergeStyle
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DefaultMergeStyleOption { get; private set; }

    /// <summary>
    /// Gets or Sets DefaultMergeStyle
    /// </summary>
    [JsonPropertyName("default_merge_style")]
    public string DefaultMergeStyle { get { return this.DefaultMergeStyleOption; } set { this.DefaultMergeStyleOption = new(value); } }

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
    /// Used to track the state of Empty
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> EmptyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Empty
    /// </summary>
    [JsonPropertyName("empty")]
    public bool? Empty { get { return this.EmptyOption; } set { this.EmptyOption = new(value); } }

    /// <summary>
    /// Used to track the state of ExternalTracker
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<ExternalTracker> ExternalTrackerOption { get; private set; }

    /// <summary>
    /// Gets or Sets ExternalTracker
    /// </summary>
    [JsonPropertyName("external_tracker")]
    public ExternalTracker ExternalTracker { get { return this.ExternalTrackerOption; } set { this.ExternalTrackerOption = new(value); } }

    /// <summary>
    /// Used to track the state of ExternalWiki
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<ExternalWiki> ExternalWikiOption { get; private set; }

    /// <summary>
    /// Gets or Sets ExternalWiki
    /// </summary>
    [JsonPropertyName("external_wiki")]
    public ExternalWiki ExternalWiki { get { return this.ExternalWikiOption; } set { this.ExternalWikiOption = new(value); } }

    /// <summary>
    /// Used to track the state of Fork
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ForkOption { get; private set; }

    /// <summary>
    /// Gets or Sets Fork
    /// </summary>
    [JsonPropertyName("fork")]
    public bool? Fork { get { return this.ForkOption; } set { this.ForkOption = new(value); } }

    /// <summary>
    /// Used to track the state of ForksCount
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> ForksCountOption { get; private set; }

    /// <summary>
    /// Gets or Sets ForksCount
    /// </summary>
    [JsonPropertyName("forks_count")]
    public long? ForksCount { get { return this.ForksCountOption; } set { this.ForksCountOption = new(value); } }

    /// <summary>
    /// Used to track the state of FullName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> FullNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets FullName
    /// </summary>
    [JsonPropertyName("full_name")]
    public string FullName { get { return this.FullNameOption; } set { this.FullNameOption = new(value); } }

    /// <summary>
    /// Used to track the state of HasActions
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> HasActionsOption { get; private set; }

    /// <summary>
    /// Gets or Sets HasActions
    /// </summary>
    [JsonPropertyName("has_actions")]
    public bool? HasActions { get { return this.HasActionsOption; } set { this.HasActionsOption = new(value); } }

    /// <summary>
    /// Used to track the state of HasIssues
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> HasIssuesOption { get; private set; }

    /// <summary>
    /// Gets or Sets HasIssues
    /// </summary>
    [JsonPropertyName("has_issues")]
    public bool? HasIssues { get { return this.HasIssuesOption; } set { this.HasIssuesOption = new(value); } }

    /// <summary>
    /// Used to track the state of HasPackages
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> HasPackagesOption { get; private set; }

    /// <summary>
    /// Gets or Sets HasPackages
    /// </summary>
    [JsonPropertyName("has_packages")]
    public bool? HasPackages { get { return this.HasPackagesOption; } set { this.HasPackagesOption = new(value); } }

    /// <summary>
    /// Used to track the state of HasProjects
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> HasProjectsOption { get; private set; }

    /// <summary>
    /// Gets or Sets HasProjects
    /// </summary>
    [JsonPropertyName("has_projects")]
    public bool? HasProjects { get { return this.HasProjectsOption; } set { this.HasProjectsOption = new(value); } }

    /// <summary>
    /// Used to track the state of HasPullRequests
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> HasPullRequestsOption { get; private set; }

    /// <summary>
    /// Gets or Sets HasPullRequests
    /// </summary>
    [JsonPropertyName("has_pull_requests")]
    public bool? HasPullRequests { get { return this.HasPullRequestsOption; } set { this.HasPullRequestsOption = new(value); } }

    /// <summary>
    /// Used to track the state of HasReleases
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> HasReleasesOption { get; private set; }

    /// <summary>
    /// Gets or Sets HasReleases
    /// </summary>
    [JsonPropertyName("has_releases")]
    public bool? HasReleases { get { return this.HasReleasesOption; } set { this.HasReleasesOption = new(value); } }

    /// <summary>
    /// Used to track the state of HasWiki
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> HasWikiOption { get; private set; }

    /// <summary>
    /// Gets or Sets HasWiki
    /// </summary>
    [JsonPropertyName("has_wiki")]
    public bool? HasWiki { get { return this.HasWikiOption; } set { this.HasWikiOption = new(value); } }

    /// <summary>
    /// Used to track the state of HtmlUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> HtmlUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets HtmlUrl
    /// </summary>
    [JsonPropertyName("html_url")]
    public string HtmlUrl { get { return this.HtmlUrlOption; } set { this.HtmlUrlOption = new(value); } }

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
    /// Used to track the state of IgnoreWhitespaceConflicts
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> IgnoreWhitespaceConflictsOption { get; private set; }

    /// <summary>
    /// Gets or Sets IgnoreWhitespaceConflicts
    /// </summary>
    [JsonPropertyName("ignore_whitespace_conflicts")]
    public bool? IgnoreWhitespaceConflicts { get { return this.IgnoreWhitespaceConflictsOption; } set { this.IgnoreWhitespaceConflictsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Internal
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> InternalOption { get; private set; }

    /// <summary>
    /// Gets or Sets Internal
    /// </summary>
    [JsonPropertyName("internal")]
    public bool? Internal { get { return this.InternalOption; } set { this.InternalOption = new(value); } }

    /// <summary>
    /// Used to track the state of InternalTracker
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<InternalTracker> InternalTrackerOption { get; private set; }

    /// <summary>
    /// Gets or Sets InternalTracker
    /// </summary>
    [JsonPropertyName("internal_tracker")]
    public InternalTracker InternalTracker { get { return this.InternalTrackerOption; } set { this.InternalTrackerOption = new(value); } }

    /// <summary>
    /// Used to track the state of Language
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> LanguageOption { get; private set; }

    /// <summary>
    /// Gets or Sets Language
    /// </summary>
    [JsonPropertyName("language")]
    public string Language { get { return this.LanguageOption; } set { this.LanguageOption = new(value); } }

    /// <summary>
    /// Used to track the state of LanguagesUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> LanguagesUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets LanguagesUrl
    /// </summary>
    [JsonPropertyName("languages_url")]
    public string LanguagesUrl { get { return this.LanguagesUrlOption; } set { this.LanguagesUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of Licenses
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> LicensesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Licenses
    /// </summary>
    [JsonPropertyName("licenses")]
    public List<string> Licenses { get { return this.LicensesOption; } set { this.LicensesOption = new(value); } }

    /// <summary>
    /// Used to track the state of Link
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> LinkOption { get; private set; }

    /// <summary>
    /// Gets or Sets Link
    /// </summary>
    [JsonPropertyName("link")]
    public string Link { get { return this.LinkOption; } set { this.LinkOption = new(value); } }

    /// <summary>
    /// Used to track the state of Mirror
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> MirrorOption { get; private set; }

    /// <summary>
    /// Gets or Sets Mirror
    /// </summary>
    [JsonPropertyName("mirror")]
    public bool? Mirror { get { return this.MirrorOption; } set { this.MirrorOption = new(value); } }

    /// <summary>
    /// Used to track the state of MirrorInterval
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> MirrorIntervalOption { get; private set; }

    /// <summary>
    /// Gets or Sets MirrorInterval
    /// </summary>
    [JsonPropertyName("mirror_interval")]
    public string MirrorInterval { get { return this.MirrorIntervalOption; } set { this.MirrorIntervalOption = new(value); } }

    /// <summary>
    /// Used to track the state of MirrorUpdated
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> MirrorUpdatedOption { get; private set; }

    /// <summary>
    /// Gets or Sets MirrorUpdated
    /// </summary>
    [JsonPropertyName("mirror_updated")]
    public DateTime? MirrorUpdated { get { return this.MirrorUpdatedOption; } set { this.MirrorUpdatedOption = new(value); } }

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
    /// Used to track the state of OpenIssuesCount
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> OpenIssuesCountOption { get; private set; }

    /// <summary>
    /// Gets or Sets OpenIssuesCount
    /// </summary>
    [JsonPropertyName("open_issues_count")]
    public long? OpenIssuesCount { get { return this.OpenIssuesCountOption; } set { this.OpenIssuesCountOption = new(value); } }

    /// <summary>
    /// Used to track the state of OpenPrCounter
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> OpenPrCounterOption { get; private set; }

    /// <summary>
    /// Gets or Sets OpenPrCounter
    /// </summary>
    [JsonPropertyName("open_pr_counter")]
    public long? OpenPrCounter { get { return this.OpenPrCounterOption; } set { this.OpenPrCounterOption = new(value); } }

    /// <summary>
    /// Used to track the state of OriginalUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> OriginalUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets OriginalUrl
    /// </summary>
    [JsonPropertyName("original_url")]
    public string OriginalUrl { get { return this.OriginalUrlOption; } set { this.OriginalUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of Owner
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<User> OwnerOption { get; private set; }

    /// <summary>
    /// Gets or Sets Owner
    /// </summary>
    [JsonPropertyName("owner")]
    public User Owner { get { return this.OwnerOption; } set { this.OwnerOption = new(value); } }

    /// <summary>
    /// Used to track the state of Parent
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Repository> ParentOption { get; private set; }

    /// <summary>
    /// Gets or Sets Parent
    /// </summary>
    [JsonPropertyName("parent")]
    public Repository Parent { get { return this.ParentOption; } set { this.ParentOption = new(value); } }

    /// <summary>
    /// Used to track the state of Permissions
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Permission> PermissionsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Permissions
    /// </summary>
    [JsonPropertyName("permissions")]
    public Permission Permissions { get { return this.PermissionsOption; } set { this.PermissionsOption = new(value); } }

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
    /// Used to track the state of ProjectsMode
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ProjectsModeOption { get; private set; }

    /// <summary>
    /// Gets or Sets ProjectsMode
    /// </summary>
    [JsonPropertyName("projects_mode")]
    public string ProjectsMode { get { return this.ProjectsModeOption; } set { this.ProjectsModeOption = new(value); } }

    /// <summary>
    /// Used to track the state of ReleaseCounter
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> ReleaseCounterOption { get; private set; }

    /// <summary>
    /// Gets or Sets ReleaseCounter
    /// </summary>
    [JsonPropertyName("release_counter")]
    public long? ReleaseCounter { get { return this.ReleaseCounterOption; } set { this.ReleaseCounterOption = new(value); } }

    /// <summary>
    /// Used to track the state of RepoTransfer
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<RepoTransfer> RepoTransferOption { get; private set; }

    /// <summary>
    /// Gets or Sets RepoTransfer
    /// </summary>
    [JsonPropertyName("repo_transfer")]
    public RepoTransfer RepoTransfer { get { return this.RepoTransferOption; } set { this.RepoTransferOption = new(value); } }

    /// <summary>
    /// Used to track the state of Size
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> SizeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Size
    /// </summary>
    [JsonPropertyName("size")]
    public long? Size { get { return this.SizeOption; } set { this.SizeOption = new(value); } }

    /// <summary>
    /// Used to track the state of SshUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> SshUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets SshUrl
    /// </summary>
    [JsonPropertyName("ssh_url")]
    public string SshUrl { get { return this.SshUrlOption; } set { this.SshUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of StarsCount
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> StarsCountOption { get; private set; }

    /// <summary>
    /// Gets or Sets StarsCount
    /// </summary>
    [JsonPropertyName("stars_count")]
    public long? StarsCount { get { return this.StarsCountOption; } set { this.StarsCountOption = new(value); } }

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
    /// Used to track the state of Topics
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> TopicsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Topics
    /// </summary>
    [JsonPropertyName("topics")]
    public List<string> Topics { get { return this.TopicsOption; } set { this.TopicsOption = new(value); } }

    /// <summary>
    /// Used to track the state of UpdatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> UpdatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets UpdatedAt
    /// </summary>
    [JsonPropertyName("updated_at")]
    public DateTime? UpdatedAt { get { return this.UpdatedAtOption; } set { this.UpdatedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of Url
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets Url
    /// </summary>
    [JsonPropertyName("url")]
    public string Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of WatchersCount
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> WatchersCountOption { get; private set; }

    /// <summary>
    /// Gets or Sets WatchersCount
    /// </summary>
    [JsonPropertyName("watchers_count")]
    public long? WatchersCount { get { return this.WatchersCountOption; } set { this.WatchersCountOption = new(value); } }

    /// <summary>
    /// Used to track the state of Website
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> WebsiteOption { get; private set; }

    /// <summary>
    /// Gets or Sets Website
    /// </summary>
    [JsonPropertyName("website")]
    public string Website { get { return this.WebsiteOption; } set { this.WebsiteOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Repository {\n");
        sb.Append("  AllowFastForwardOnlyMerge: ").Append(AllowFastForwardOnlyMerge).Append("\n");
        sb.Append("  AllowMergeCommits: ").Append(AllowMergeCommits).Append("\n");
        sb.Append("  AllowRebase: ").Append(AllowRebase).Append("\n");
        sb.Append("  AllowRebaseExplicit: ").Append(AllowRebaseExplicit).Append("\n");
        sb.Append("  AllowRebaseUpdate: ").Append(AllowRebaseUpdate).Append("\n");
        sb.Append("  AllowSquashMerge: ").Append(AllowSquashMerge).Append("\n");
        sb.Append("  Archived: ").Append(Archived).Append("\n");
        sb.Append("  ArchivedAt: ").Append(ArchivedAt).Append("\n");
        sb.Append("  AvatarUrl: ").Append(AvatarUrl).Append("\n");
        sb.Append("  CloneUrl: ").Append(CloneUrl).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  DefaultAllowMaintainerEdit: ").Append(DefaultAllowMaintainerEdit).Append("\n");
        sb.Append("  DefaultBranch: ").Append(DefaultBranch).Append("\n");
        sb.Append("  DefaultDeleteBranchAfterMerge: ").Append(DefaultDeleteBranchAfterMerge).Append("\n");
        sb.Append("  DefaultMergeStyle: ").Append(DefaultMergeStyle).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  Empty: ").Append(Empty).Append("\n");
        sb.Append("  ExternalTracker: ").Append(ExternalTracker).Append("\n");
        sb.Append("  ExternalWiki: ").Append(ExternalWiki).Append("\n");
        sb.Append("  Fork: ").Append(Fork).Append("\n");
        sb.Append("  ForksCount: ").Append(ForksCount).Append("\n");
        sb.Append("  FullName: ").Append(FullName).Append("\n");
        sb.Append("  HasActions: ").Append(HasActions).Append("\n");
        sb.Append("  HasIssues: ").Append(HasIssues).Append("\n");
        sb.Append("  HasPackages: ").Append(HasPackages).Append("\n");
        sb.Append("  HasProjects: ").Append(HasProjects).Append("\n");
        sb.Append("  HasPullRequests: ").Append(HasPullRequests).Append("\n");
        sb.Append("  HasReleases: ").Append(HasReleases).Append("\n");
        sb.Append("  HasWiki: ").Append(HasWiki).Append("\n");
        sb.Append("  HtmlUrl: ").Append(HtmlUrl).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  IgnoreWhitespaceConflicts: ").Append(IgnoreWhitespaceConflicts).Append("\n");
        sb.Append("  Internal: ").Append(Internal).Append("\n");
        sb.Append("  InternalTracker: ").Append(InternalTracker).Append("\n");
        sb.Append("  Language: ").Append(Language).Append("\n");
        sb.Append("  LanguagesUrl: ").Append(LanguagesUrl).Append("\n");
        sb.Append("  Licenses: ").Append(Licenses).Append("\n");
        sb.Append("  Link: ").Append(Link).Append("\n");
        sb.Append("  Mirror: ").Append(Mirror).Append("\n");
        sb.Append("  MirrorInterval: ").Append(MirrorInterval).Append("\n");
        sb.Append("  MirrorUpdated: ").Append(MirrorUpdated).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  ObjectFormatName: ").Append(ObjectFormatName).Append("\n");
        sb.Append("  OpenIssuesCount: ").Append(OpenIssuesCount).Append("\n");
        sb.Append("  OpenPrCounter: ").Append(OpenPrCounter).Append("\n");
        sb.Append("  OriginalUrl: ").Append(OriginalUrl).Append("\n");
        sb.Append("  Owner: ").Append(Owner).Append("\n");
        sb.Append("  Parent: ").Append(Parent).Append("\n");
        sb.Append("  Permissions: ").Append(Permissions).Append("\n");
        sb.Append("  Private: ").Append(Private).Append("\n");
        sb.Append("  ProjectsMode: ").Append(ProjectsMode).Append("\n");
        sb.Append("  ReleaseCounter: ").Append(ReleaseCounter).Append("\n");
        sb.Append("  RepoTransfer: ").Append(RepoTransfer).Append("\n");
        sb.Append("  Size: ").Append(Size).Append("\n");
        sb.Append("  SshUrl: ").Append(SshUrl).Append("\n");
        sb.Append("  StarsCount: ").Append(StarsCount).Append("\n");
        sb.Append("  Template: ").Append(Template).Append("\n");
        sb.Append("  Topics: ").Append(Topics).Append("\n");
        sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
        sb.Append("  WatchersCount: ").Append(WatchersCount).Append("\n");
        sb.Append("  Website: ").Append(Website).Append("\n");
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
        yield break;
    }
}
