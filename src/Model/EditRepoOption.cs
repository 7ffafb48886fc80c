/*
 * Holds up to thirty-two optional repository settings: twenty-two booleans, seven strings and
 * three nested objects. It converts them to and from JSON whose keys are snake_case. Each public
 * property is a thin view over a Client.Option wrapper that carries an IsSet flag beside its
 * Value. The constructor, the property setters and the converter all read or replace those
 * wrappers. EditRepoOptionJsonConverter.Read collects Options from the top-level keys of a JSON
 * object, rejects any that arrived as null, and then calls the constructor. Write checks the set
 * string and object Options for null and emits only the keys whose Option reports IsSet.
 */
using System;
using System.Text;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// EditRepoOption options when editing a repository's properties
    /// </summary>
    public partial class EditRepoOption : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditRepoOption" /> class.
        /// </summary>
        /// <param name="allowFastForwardOnlyMerge">allowFastForwardOnlyMerge</param>
        /// <param name="allowManualMerge">allowManualMerge</param>
        /// <param name="allowMergeCommits">allowMergeCommits</param>
        /// <param name="allowRebase">allowRebase</param>
        /// <param name="allowRebaseExplicit">allowRebaseExplicit</param>
        /// <param name="allowRebaseUpdate">allowRebaseUpdate</param>
        /// <param name="allowSquashMerge">allowSquashMerge</param>
        /// <param name="archived">archived</param>
        /// <param name="autodetectManualMerge">autodetectManualMerge</param>
        /// <param name="defaultAllowMaintainerEdit">defaultAllowMaintainerEdit</param>
        /// <param name="defaultBranch">defaultBranch</param>
        /// <param name="defaultDeleteBranchAfterMerge">defaultDeleteBranchAfterMerge</param>
        /// <param name="defaultMergeStyle">defaultMergeStyle</param>
        /// <param name="description">description</param>
        /// <param name="enablePrune">enablePrune</param>
        /// <param name="externalTracker">externalTracker</param>
        /// <param name="externalWiki">externalWiki</param>
        /// <param name="hasActions">hasActions</param>
        /// <param name="hasIssues">hasIssues</param>
        /// <param name="hasPackages">hasPackages</param>
        /// <param name="hasProjects">hasProjects</param>
        /// <param name="hasPullRequests">hasPullRequests</param>
        /// <param name="hasReleases">hasReleases</param>
        /// <param name="hasWiki">hasWiki</param>
        /// <param name="ignoreWhitespaceConflicts">ignoreWhitespaceConflicts</param>
        /// <param name="internalTracker">internalTracker</param>
        /// <param name="mirrorInterval">mirrorInterval</param>
        /// <param name="name">name</param>
        /// <param name="varPrivate">varPrivate</param>
        /// <param name="projectsMode">projectsMode</param>
        /// <param name="template">template</param>
        /// <param name="website">website</param>
        [JsonConstructor]
        public EditRepoOption(Client.Option<bool?> allowFastForwardOnlyMerge = default, Client.Option<bool?> allowManualMerge = default, Client.Option<bool?> allowMergeCommits = default, Client.Option<bool?> allowRebase = default, Client.Option<bool?> allowRebaseExplicit = default, Client.Option<bool?> allowRebaseUpdate = default, Client.Option<bool?> allowSquashMerge = default, Client.Option<bool?> archived = default, Client.Option<bool?> autodetectManualMerge = default, Client.Option<bool?> defaultAllowMaintainerEdit = default, Client.Option<string> defaultBranch = default, Client.Option<bool?> defaultDeleteBranchAfterMerge = default, Client.Option<string> defaultMergeStyle = default, Client.Option<string> description = default, Client.Option<bool?> enablePrune = default, Client.Option<ExternalTracker> externalTracker = default, Client.Option<ExternalWiki> externalWiki = default, Client.Option<bool?> hasActions = default, Client.Option<bool?> hasIssues = default, Client.Option<bool?> hasPackages = default, Client.Option<bool?> hasProjects = default, Client.Option<bool?> hasPullRequests = default, Client.Option<bool?> hasReleases = default, Client.Option<bool?> hasWiki = default, Client.Option<bool?> ignoreWhitespaceConflicts = default, Client.Option<InternalTracker> internalTracker = default, Client.Option<string> mirrorInterval = default, Client.Option<string> name = default, Client.Option<bool?> varPrivate = default, Client.Option<string> projectsMode = default, Client.Option<bool?> template = default, Client.Option<string> website = default)
        {
            // Each argument is stored as it is, in the same alphabetical-by-JSON-key order as the
            // parameters, with no checks. A set Option whose Value is null is accepted here. It is
            // rejected later, by Read for incoming JSON or by WriteProperties on output.
            AllowFastForwardOnlyMergeOption = allowFastForwardOnlyMerge;
            // Omitted parameters keep their default Option. A default Option is the same value the
            // converter's locals start with, so an instance built from JSON missing a key matches
            // one built in code without that argument.
            AllowManualMergeOption = allowManualMerge;
            AllowMergeCommitsOption = allowMergeCommits;
            AllowRebaseOption = allowRebase;
            AllowRebaseExplicitOption = allowRebaseExplicit;
            AllowRebaseUpdateOption = allowRebaseUpdate;
            AllowSquashMergeOption = allowSquashMerge;
            ArchivedOption = archived;
            AutodetectManualMergeOption = autodetectManualMerge;
            DefaultAllowMaintainerEditOption = defaultAllowMaintainerEdit;
            // The string settings are stored without trimming or length checks. An empty string is
            // an ordinary non-null value everywhere in this file and passes every null check.
            DefaultBranchOption = defaultBranch;
            DefaultDeleteBranchAfterMergeOption = defaultDeleteBranchAfterMerge;
            DefaultMergeStyleOption = defaultMergeStyle;
            DescriptionOption = description;
            EnablePruneOption = enablePrune;
            // The three nested settings are held in Options of their own types. Their content is
            // produced and consumed by JsonSerializer in the converter rather than by code in this
            // file.
            ExternalTrackerOption = externalTracker;
            ExternalWikiOption = externalWiki;
            HasActionsOption = hasActions;
            HasIssuesOption = hasIssues;
            HasPackagesOption = hasPackages;
            HasProjectsOption = hasProjects;
            HasPullRequestsOption = hasPullRequests;
            HasReleasesOption = hasReleases;
            HasWikiOption = hasWiki;
            IgnoreWhitespaceConflictsOption = ignoreWhitespaceConflicts;
            InternalTrackerOption = internalTracker;
            MirrorIntervalOption = mirrorInterval;
            NameOption = name;
            // varPrivate feeds PrivateOption, which backs the Private property and the JSON key
            // private. The converter uses a local of the same name, so these three spellings must
            // stay paired whenever the setting is touched.
            PrivateOption = varPrivate;
            ProjectsModeOption = projectsMode;
            TemplateOption = template;
            // After this assignment every Option property holds exactly what the caller passed.
            // The getters hand back its value, and the setters replace the whole Option with one
            // built from the assigned value.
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
        /// Used to track the state of AllowManualMerge
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> AllowManualMergeOption { get; private set; }

        /// <summary>
        /// Gets or Sets AllowManualMerge
        /// </summary>
        [JsonPropertyName("allow_manual_merge")]
        public bool? AllowManualMerge { get { return this.AllowManualMergeOption; } set { this.AllowManualMergeOption = new(value); } }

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
        /// Used to track the state of AutodetectManualMerge
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> AutodetectManualMergeOption { get; private set; }

        /// <summary>
        /// Gets or Sets AutodetectManualMerge
        /// </summary>
        [JsonPropertyName("autodetect_manual_merge")]
        public bool? AutodetectManualMerge { get { return this.AutodetectManualMergeOption; } set { this.AutodetectManualMergeOption = new(value); } }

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
        /// Used to track the state of EnablePrune
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Client.Option<bool?> EnablePruneOption { get; private set; }

        /// <summary>
        /// Gets or Sets EnablePrune
        /// </summary>
        [JsonPropertyName("enable_prune")]
        public bool? EnablePrune { get { return this.EnablePruneOption; } set { this.EnablePruneOption = new(value); } }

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
            // Builds a multi-line dump with one "  Name: value" line per property, in the same
            // order as the constructor. Values come through the public getters, so the text shows
            // values only and does not show which Options are set.
            StringBuilder sb = new StringBuilder();
            sb.Append("class EditRepoOption {\n");
            // There is no bool? overload of Append, so a bool? is boxed and appended through its
            // ToString. A true value yields "  AllowFastForwardOnlyMerge: True" with a capital T,
            // unlike the lowercase JSON literal. A null appends nothing after the colon.
            sb.Append("  AllowFastForwardOnlyMerge: ").Append(AllowFastForwardOnlyMerge).Append("\n");
            sb.Append("  AllowManualMerge: ").Append(AllowManualMerge).Append("\n");
            sb.Append("  AllowMergeCommits: ").Append(AllowMergeCommits).Append("\n");
            sb.Append("  AllowRebase: ").Append(AllowRebase).Append("\n");
            sb.Append("  AllowRebaseExplicit: ").Append(AllowRebaseExplicit).Append("\n");
            sb.Append("  AllowRebaseUpdate: ").Append(AllowRebaseUpdate).Append("\n");
            sb.Append("  AllowSquashMerge: ").Append(AllowSquashMerge).Append("\n");
            // A null value and a value never assigned can print the same way, "  Archived: " with
            // nothing after the colon. Use the Option properties, not this text, to tell them
            // apart.
            sb.Append("  Archived: ").Append(Archived).Append("\n");
            sb.Append("  AutodetectManualMerge: ").Append(AutodetectManualMerge).Append("\n");
            sb.Append("  DefaultAllowMaintainerEdit: ").Append(DefaultAllowMaintainerEdit).Append("\n");
            sb.Append("  DefaultBranch: ").Append(DefaultBranch).Append("\n");
            sb.Append("  DefaultDeleteBranchAfterMerge: ").Append(DefaultDeleteBranchAfterMerge).Append("\n");
            sb.Append("  DefaultMergeStyle: ").Append(DefaultMergeStyle).Append("\n");
            // Strings are appended raw, without quotes or escaping. A description that contains a
            // newline therefore spreads over several lines of the dump.
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  EnablePrune: ").Append(EnablePrune).Append("\n");
            // Nested objects contribute whatever their own ToString returns, placed directly after
            // the label. A null reference appends nothing.
            sb.Append("  ExternalTracker: ").Append(ExternalTracker).Append("\n");
            sb.Append("  ExternalWiki: ").Append(ExternalWiki).Append("\n");
            sb.Append("  HasActions: ").Append(HasActions).Append("\n");
            sb.Append("  HasIssues: ").Append(HasIssues).Append("\n");
            sb.Append("  HasPackages: ").Append(HasPackages).Append("\n");
            sb.Append("  HasProjects: ").Append(HasProjects).Append("\n");
            sb.Append("  HasPullRequests: ").Append(HasPullRequests).Append("\n");
            sb.Append("  HasReleases: ").Append(HasReleases).Append("\n");
            sb.Append("  HasWiki: ").Append(HasWiki).Append("\n");
            sb.Append("  IgnoreWhitespaceConflicts: ").Append(IgnoreWhitespaceConflicts).Append("\n");
            sb.Append("  InternalTracker: ").Append(InternalTracker).Append("\n");
            sb.Append("  MirrorInterval: ").Append(MirrorInterval).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Private: ").Append(Private).Append("\n");
            sb.Append("  ProjectsMode: ").Append(ProjectsMode).Append("\n");
            sb.Append("  Template: ").Append(Template).Append("\n");
            sb.Append("  Website: ").Append(Website).Append("\n");
            // The closing brace is followed by a newline like every other line, so the returned
            // text always ends in "\n".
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
            // The iterator ends at once, so this method reports no validation errors whatever the
            // property values are. The null and token-type rules for this class are enforced only
            // in the converter's Read and WriteProperties.
            yield break;
        }
    }

    /// <summary>
    /// A Json converter for type <see cref="EditRepoOption" />
    /// </summary>
    public class EditRepoOptionJsonConverter : JsonConverter<EditRepoOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="EditRepoOption" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override EditRepoOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the token the reader sits on when the converter is called. It decides which
            // end token closes this value and which property names belong to this object rather
            // than to nested ones. For a top-level object it is 0, and that object's own keys sit
            // at depth 1.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Only an object or array start is accepted. A reader left on any other token, such as
            // a bare string or number, makes Read throw JsonException before anything is consumed.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            // The starting token type is kept so the loop looks for the matching kind of end
            // token. An end token of the other kind, or of a nested value, does not stop the loop.
            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Every local starts at default, the same value the constructor parameters default to.
            // A key that never appears in the JSON leaves its local untouched, so the result looks
            // as if that argument had been omitted.
            Option<bool?> allowFastForwardOnlyMerge = default;
            Option<bool?> allowManualMerge = default;
            Option<bool?> allowMergeCommits = default;
            Option<bool?> allowRebase = default;
            Option<bool?> allowRebaseExplicit = default;
            Option<bool?> allowRebaseUpdate = default;
            Option<bool?> allowSquashMerge = default;
            Option<bool?> archived = default;
            Option<bool?> autodetectManualMerge = default;
            Option<bool?> defaultAllowMaintainerEdit = default;
            // String locals are Option<string> and boolean locals Option<bool?>. That difference
            // is why the cases below read booleans with an explicit null test but strings with a
            // bare GetString.
            Option<string> defaultBranch = default;
            Option<bool?> defaultDeleteBranchAfterMerge = default;
            Option<string> defaultMergeStyle = default;
            Option<string> description = default;
            Option<bool?> enablePrune = default;
            Option<ExternalTracker?> externalTracker = default;
            Option<ExternalWiki?> externalWiki = default;
            Option<bool?> hasActions = default;
            Option<bool?> hasIssues = default;
            Option<bool?> hasPackages = default;
            Option<bool?> hasProjects = default;
            Option<bool?> hasPullRequests = default;
            Option<bool?> hasReleases = default;
            Option<bool?> hasWiki = default;
            Option<bool?> ignoreWhitespaceConflicts = default;
            Option<InternalTracker?> internalTracker = default;
            Option<string> mirrorInterval = default;
            Option<string> name = default;
            Option<bool?> varPrivate = default;
            Option<string> projectsMode = default;
            Option<bool?> template = default;
            Option<string> website = default;

            // Reads token by token until the matching end token at the starting depth. If the
            // input runs out first, Read returns false and the loop ends with whatever had been
            // collected.
            while (utf8JsonReader.Read())
            {
                // Stops at the EndObject whose depth equals the start depth; the EndObject of a
                // nested object sits deeper and is passed over. Breaking here leaves the reader on
                // this object's closing brace, where System.Text.Json expects a converter to
                // finish.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // The same stop rule applies when the value started as an array. In that case an
                // element's keys sit at least two levels below currentDepth, so the property test
                // below never matches and every local keeps its default.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only keys exactly one level below the start are handled. For
                // {"name":"a","extra":{"name":"b"}} read from depth 0, the outer name at depth 1
                // is captured. The inner name at depth 2 fails this test and never overwrites it.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    // The key is compared as read, so matching is exact and case-sensitive: "Name"
                    // or "NAME" falls to the default branch. The PropertyNameCaseInsensitive
                    // setting in jsonSerializerOptions is not consulted here.
                    string? propertyName = utf8JsonReader.GetString();
                    // Advances from the key to its value, so each case below starts on the value's
                    // first token. For an object value that first token is its StartObject.
                    utf8JsonReader.Read();

                    // A key that appears twice is assigned twice, and the later value wins. An
                    // unknown key goes to the default branch without skipping its value. The loop
                    // then walks through that value's tokens, and the depth tests ignore any keys
                    // inside it.
                    switch (propertyName)
                    {
                        case "allow_fast_forward_only_merge":
                            // A JSON null is wrapped as an Option holding null instead of being
                            // left at default, so the checks after the loop can tell an explicit
                            // null from an absent key. Any token other than true, false or null,
                            // such as the string "true" or the number 1, makes GetBoolean throw
                            // InvalidOperationException.
                            allowFastForwardOnlyMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_manual_merge":
                            allowManualMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_merge_commits":
                            allowMergeCommits = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_rebase":
                            allowRebase = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_rebase_explicit":
                            allowRebaseExplicit = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_rebase_update":
                            allowRebaseUpdate = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "allow_squash_merge":
                            allowSquashMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "archived":
                            // For {"archived":true} this stores an Option holding true. The
                            // constructor moves it into ArchivedOption, and the Archived getter
                            // then returns true.
                            archived = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "autodetect_manual_merge":
                            autodetectManualMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "default_allow_maintainer_edit":
                            defaultAllowMaintainerEdit = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "default_branch":
                            // GetString returns null for a JSON null, and the ! only silences the
                            // nullable warning, so the null still reaches the Option and is
                            // rejected after the loop. A number or boolean token makes GetString
                            // throw InvalidOperationException.
                            defaultBranch = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "default_delete_branch_after_merge":
                            defaultDeleteBranchAfterMerge = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "default_merge_style":
                            defaultMergeStyle = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "description":
                            // An empty string "" is returned by GetString as a real value and
                            // passes the null check below. Only a JSON null is refused.
                            description = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "enable_prune":
                            enablePrune = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "external_tracker":
                            // JsonSerializer.Deserialize consumes the whole nested value and
                            // leaves the reader on its last token, so the outer loop's next Read
                            // moves past it. It uses the caller's jsonSerializerOptions, so the
                            // nested type's own converters or attributes decide how that object is
                            // read.
                            externalTracker = new Option<ExternalTracker?>(JsonSerializer.Deserialize<ExternalTracker>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "external_wiki":
                            // Like the tracker case, this reads the full nested value in one call,
                            // so none of its inner keys are seen by the outer loop's depth test.
                            externalWiki = new Option<ExternalWiki?>(JsonSerializer.Deserialize<ExternalWiki>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "has_actions":
                            hasActions = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_issues":
                            hasIssues = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_packages":
                            hasPackages = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_projects":
                            hasProjects = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_pull_requests":
                            hasPullRequests = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_releases":
                            hasReleases = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "has_wiki":
                            hasWiki = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "ignore_whitespace_conflicts":
                            ignoreWhitespaceConflicts = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "internal_tracker":
                            internalTracker = new Option<InternalTracker?>(JsonSerializer.Deserialize<InternalTracker>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "mirror_interval":
                            mirrorInterval = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "name":
                            // The name key is handled like the other strings. With a duplicate key
                            // the last occurrence decides the result: {"name":"a","name":"b"}
                            // produces Name "b".
                            name = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "private":
                            // The JSON key private fills the local varPrivate. That local is
                            // passed to the constructor's varPrivate parameter and ends up in
                            // PrivateOption.
                            varPrivate = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "projects_mode":
                            projectsMode = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "template":
                            template = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "website":
                            website = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // After the whole object is read, each Option that holds null is rejected in a fixed
            // order, not in document order. For {"website":null,"archived":null} the exception
            // therefore names archived. This method throws ArgumentNullException here, not
            // JsonException.
            if (allowFastForwardOnlyMerge.IsSet && allowFastForwardOnlyMerge.Value == null)
                throw new ArgumentNullException(nameof(allowFastForwardOnlyMerge), "Property is not nullable for class EditRepoOption.");

            if (allowManualMerge.IsSet && allowManualMerge.Value == null)
                throw new ArgumentNullException(nameof(allowManualMerge), "Property is not nullable for class EditRepoOption.");

            if (allowMergeCommits.IsSet && allowMergeCommits.Value == null)
                throw new ArgumentNullException(nameof(allowMergeCommits), "Property is not nullable for class EditRepoOption.");

            if (allowRebase.IsSet && allowRebase.Value == null)
                throw new ArgumentNullException(nameof(allowRebase), "Property is not nullable for class EditRepoOption.");

            if (allowRebaseExplicit.IsSet && allowRebaseExplicit.Value == null)
                throw new ArgumentNullException(nameof(allowRebaseExplicit), "Property is not nullable for class EditRepoOption.");

            if (allowRebaseUpdate.IsSet && allowRebaseUpdate.Value == null)
                throw new ArgumentNullException(nameof(allowRebaseUpdate), "Property is not nullable for class EditRepoOption.");

            if (allowSquashMerge.IsSet && allowSquashMerge.Value == null)
                throw new ArgumentNullException(nameof(allowSquashMerge), "Property is not nullable for class EditRepoOption.");

            if (archived.IsSet && archived.Value == null)
                throw new ArgumentNullException(nameof(archived), "Property is not nullable for class EditRepoOption.");

            if (autodetectManualMerge.IsSet && autodetectManualMerge.Value == null)
                throw new ArgumentNullException(nameof(autodetectManualMerge), "Property is not nullable for class EditRepoOption.");

            if (defaultAllowMaintainerEdit.IsSet && defaultAllowMaintainerEdit.Value == null)
                throw new ArgumentNullException(nameof(defaultAllowMaintainerEdit), "Property is not nullable for class EditRepoOption.");

            // String settings follow the same rule as the booleans. An explicit null is refused
            // here, while any actual string, including an empty one, is passed through.
            if (defaultBranch.IsSet && defaultBranch.Value == null)
                throw new ArgumentNullException(nameof(defaultBranch), "Property is not nullable for class EditRepoOption.");

            if (defaultDeleteBranchAfterMerge.IsSet && defaultDeleteBranchAfterMerge.Value == null)
                throw new ArgumentNullException(nameof(defaultDeleteBranchAfterMerge), "Property is not nullable for class EditRepoOption.");

            if (defaultMergeStyle.IsSet && defaultMergeStyle.Value == null)
                throw new ArgumentNullException(nameof(defaultMergeStyle), "Property is not nullable for class EditRepoOption.");

            if (description.IsSet && description.Value == null)
                throw new ArgumentNullException(nameof(description), "Property is not nullable for class EditRepoOption.");

            if (enablePrune.IsSet && enablePrune.Value == null)
                throw new ArgumentNullException(nameof(enablePrune), "Property is not nullable for class EditRepoOption.");

            // For the nested objects, a null produced by the nested deserialization is refused
            // here in the same way as a null boolean or string.
            if (externalTracker.IsSet && externalTracker.Value == null)
                throw new ArgumentNullException(nameof(externalTracker), "Property is not nullable for class EditRepoOption.");

            if (externalWiki.IsSet && externalWiki.Value == null)
                throw new ArgumentNullException(nameof(externalWiki), "Property is not nullable for class EditRepoOption.");

            if (hasActions.IsSet && hasActions.Value == null)
                throw new ArgumentNullException(nameof(hasActions), "Property is not nullable for class EditRepoOption.");

            if (hasIssues.IsSet && hasIssues.Value == null)
                throw new ArgumentNullException(nameof(hasIssues), "Property is not nullable for class EditRepoOption.");

            if (hasPackages.IsSet && hasPackages.Value == null)
                throw new ArgumentNullException(nameof(hasPackages), "Property is not nullable for class EditRepoOption.");

            if (hasProjects.IsSet && hasProjects.Value == null)
                throw new ArgumentNullException(nameof(hasProjects), "Property is not nullable for class EditRepoOption.");

            if (hasPullRequests.IsSet && hasPullRequests.Value == null)
                throw new ArgumentNullException(nameof(hasPullRequests), "Property is not nullable for class EditRepoOption.");

            if (hasReleases.IsSet && hasReleases.Value == null)
                throw new ArgumentNullException(nameof(hasReleases), "Property is not nullable for class EditRepoOption.");

            if (hasWiki.IsSet && hasWiki.Value == null)
                throw new ArgumentNullException(nameof(hasWiki), "Property is not nullable for class EditRepoOption.");

            if (ignoreWhitespaceConflicts.IsSet && ignoreWhitespaceConflicts.Value == null)
                throw new ArgumentNullException(nameof(ignoreWhitespaceConflicts), "Property is not nullable for class EditRepoOption.");

            if (internalTracker.IsSet && internalTracker.Value == null)
                throw new ArgumentNullException(nameof(internalTracker), "Property is not nullable for class EditRepoOption.");

            // Only a null Value is checked. The content of mirror_interval is not parsed or
            // range-checked anywhere in this file, so any string is accepted.
            if (mirrorInterval.IsSet && mirrorInterval.Value == null)
                throw new ArgumentNullException(nameof(mirrorInterval), "Property is not nullable for class EditRepoOption.");

            if (name.IsSet && name.Value == null)
                throw new ArgumentNullException(nameof(name), "Property is not nullable for class EditRepoOption.");

            if (varPrivate.IsSet && varPrivate.Value == null)
                throw new ArgumentNullException(nameof(varPrivate), "Property is not nullable for class EditRepoOption.");

            if (projectsMode.IsSet && projectsMode.Value == null)
                throw new ArgumentNullException(nameof(projectsMode), "Property is not nullable for class EditRepoOption.");

            if (template.IsSet && template.Value == null)
                throw new ArgumentNullException(nameof(template), "Property is not nullable for class EditRepoOption.");

            // This is the last check. Once it passes, every Option that reports IsSet holds a
            // non-null value, which WriteProperties relies on when it unwraps the booleans.
            if (website.IsSet && website.Value == null)
                throw new ArgumentNullException(nameof(website), "Property is not nullable for class EditRepoOption.");

            // The arguments are positional, so their order must match the constructor's parameter
            // list exactly. Swapping two neighbours of the same type, such as allowRebase and
            // allowRebaseExplicit, would still compile and silently move values between
            // properties.
            return new EditRepoOption(allowFastForwardOnlyMerge, allowManualMerge, allowMergeCommits, allowRebase, allowRebaseExplicit, allowRebaseUpdate, allowSquashMerge, archived, autodetectManualMerge, defaultAllowMaintainerEdit, defaultBranch, defaultDeleteBranchAfterMerge, defaultMergeStyle, description, enablePrune, externalTracker, externalWiki, hasActions, hasIssues, hasPackages, hasProjects, hasPullRequests, hasReleases, hasWiki, ignoreWhitespaceConflicts, internalTracker, mirrorInterval, name, varPrivate, projectsMode, template, website);
        }

        /// <summary>
        /// Serializes a <see cref="EditRepoOption" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editRepoOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, EditRepoOption editRepoOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // Opens the JSON object, lets WriteProperties emit the keys, and closes it. Because
            // the key writing is a separate public method, the same keys can be written into an
            // object that other code has already opened.
            writer.WriteStartObject();

            WriteProperties(writer, editRepoOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes <see cref="EditRepoOption" /> properties
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editRepoOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, EditRepoOption editRepoOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // All ten string and nested-object settings are checked before any key is written. A
            // set-but-null value there throws ArgumentNullException while nothing from this method
            // is in the writer yet. The boolean settings are not part of this pre-check.
            if (editRepoOption.DefaultBranchOption.IsSet && editRepoOption.DefaultBranch == null)
                throw new ArgumentNullException(nameof(editRepoOption.DefaultBranch), "Property is required for class EditRepoOption.");

            if (editRepoOption.DefaultMergeStyleOption.IsSet && editRepoOption.DefaultMergeStyle == null)
                throw new ArgumentNullException(nameof(editRepoOption.DefaultMergeStyle), "Property is required for class EditRepoOption.");

            if (editRepoOption.DescriptionOption.IsSet && editRepoOption.Description == null)
                throw new ArgumentNullException(nameof(editRepoOption.Description), "Property is required for class EditRepoOption.");

            // The nested objects are checked through their public getters, which read the value
            // out of the Option. A null reference with IsSet fails here rather than reaching
            // JsonSerializer.Serialize.
            if (editRepoOption.ExternalTrackerOption.IsSet && editRepoOption.ExternalTracker == null)
                throw new ArgumentNullException(nameof(editRepoOption.ExternalTracker), "Property is required for class EditRepoOption.");

            if (editRepoOption.ExternalWikiOption.IsSet && editRepoOption.ExternalWiki == null)
                throw new ArgumentNullException(nameof(editRepoOption.ExternalWiki), "Property is required for class EditRepoOption.");

            if (editRepoOption.InternalTrackerOption.IsSet && editRepoOption.InternalTracker == null)
                throw new ArgumentNullException(nameof(editRepoOption.InternalTracker), "Property is required for class EditRepoOption.");

            if (editRepoOption.MirrorIntervalOption.IsSet && editRepoOption.MirrorInterval == null)
                throw new ArgumentNullException(nameof(editRepoOption.MirrorInterval), "Property is required for class EditRepoOption.");

            if (editRepoOption.NameOption.IsSet && editRepoOption.Name == null)
                throw new ArgumentNullException(nameof(editRepoOption.Name), "Property is required for class EditRepoOption.");

            if (editRepoOption.ProjectsModeOption.IsSet && editRepoOption.ProjectsMode == null)
                throw new ArgumentNullException(nameof(editRepoOption.ProjectsMode), "Property is required for class EditRepoOption.");

            if (editRepoOption.WebsiteOption.IsSet && editRepoOption.Website == null)
                throw new ArgumentNullException(nameof(editRepoOption.Website), "Property is required for class EditRepoOption.");

            // Keys are written only when their Option reports IsSet, in the same alphabetical
            // order as the Read switch. An instance whose only set Option is Name with value "x"
            // therefore serialises as {"name":"x"}. Value!.Value unwraps the bool?; if it is null,
            // Nullable.Value throws InvalidOperationException here, after earlier keys are
            // written.
            if (editRepoOption.AllowFastForwardOnlyMergeOption.IsSet)
                writer.WriteBoolean("allow_fast_forward_only_merge", editRepoOption.AllowFastForwardOnlyMergeOption.Value!.Value);

            if (editRepoOption.AllowManualMergeOption.IsSet)
                writer.WriteBoolean("allow_manual_merge", editRepoOption.AllowManualMergeOption.Value!.Value);

            if (editRepoOption.AllowMergeCommitsOption.IsSet)
                writer.WriteBoolean("allow_merge_commits", editRepoOption.AllowMergeCommitsOption.Value!.Value);

            if (editRepoOption.AllowRebaseOption.IsSet)
                writer.WriteBoolean("allow_rebase", editRepoOption.AllowRebaseOption.Value!.Value);

            if (editRepoOption.AllowRebaseExplicitOption.IsSet)
                writer.WriteBoolean("allow_rebase_explicit", editRepoOption.AllowRebaseExplicitOption.Value!.Value);

            if (editRepoOption.AllowRebaseUpdateOption.IsSet)
                writer.WriteBoolean("allow_rebase_update", editRepoOption.AllowRebaseUpdateOption.Value!.Value);

            if (editRepoOption.AllowSquashMergeOption.IsSet)
                writer.WriteBoolean("allow_squash_merge", editRepoOption.AllowSquashMergeOption.Value!.Value);

            // Booleans are written as the JSON literals true and false, which is exactly what
            // GetBoolean in Read accepts, so a value written here reads back unchanged.
            if (editRepoOption.ArchivedOption.IsSet)
                writer.WriteBoolean("archived", editRepoOption.ArchivedOption.Value!.Value);

            if (editRepoOption.AutodetectManualMergeOption.IsSet)
                writer.WriteBoolean("autodetect_manual_merge", editRepoOption.AutodetectManualMergeOption.Value!.Value);

            if (editRepoOption.DefaultAllowMaintainerEditOption.IsSet)
                writer.WriteBoolean("default_allow_maintainer_edit", editRepoOption.DefaultAllowMaintainerEditOption.Value!.Value);

            // WriteString escapes the text using the writer's encoder. The null case was already
            // ruled out above, so a set Option writes a JSON string here.
            if (editRepoOption.DefaultBranchOption.IsSet)
                writer.WriteString("default_branch", editRepoOption.DefaultBranch);

            if (editRepoOption.DefaultDeleteBranchAfterMergeOption.IsSet)
                writer.WriteBoolean("default_delete_branch_after_merge", editRepoOption.DefaultDeleteBranchAfterMergeOption.Value!.Value);

            if (editRepoOption.DefaultMergeStyleOption.IsSet)
                writer.WriteString("default_merge_style", editRepoOption.DefaultMergeStyle);

            // An empty description is written as "" and is not omitted. Only the IsSet flag, not
            // the content, decides whether a key appears.
            if (editRepoOption.DescriptionOption.IsSet)
                writer.WriteString("description", editRepoOption.Description);

            if (editRepoOption.EnablePruneOption.IsSet)
                writer.WriteBoolean("enable_prune", editRepoOption.EnablePruneOption.Value!.Value);

            // Nested objects need two calls: the key first, then JsonSerializer.Serialize writes
            // the value at the writer's current position with the caller's options. The nested
            // type's own converter therefore decides the shape of the value.
            if (editRepoOption.ExternalTrackerOption.IsSet)
            {
                writer.WritePropertyName("external_tracker");
                JsonSerializer.Serialize(writer, editRepoOption.ExternalTracker, jsonSerializerOptions);
            }
            // Same two-step pattern as external_tracker. Writing the property name without a value
            // would leave the writer expecting a value, so the two calls must stay together inside
            // this block.
            if (editRepoOption.ExternalWikiOption.IsSet)
            {
                writer.WritePropertyName("external_wiki");
                JsonSerializer.Serialize(writer, editRepoOption.ExternalWiki, jsonSerializerOptions);
            }
            if (editRepoOption.HasActionsOption.IsSet)
                writer.WriteBoolean("has_actions", editRepoOption.HasActionsOption.Value!.Value);

            if (editRepoOption.HasIssuesOption.IsSet)
                writer.WriteBoolean("has_issues", editRepoOption.HasIssuesOption.Value!.Value);

            if (editRepoOption.HasPackagesOption.IsSet)
                writer.WriteBoolean("has_packages", editRepoOption.HasPackagesOption.Value!.Value);

            if (editRepoOption.HasProjectsOption.IsSet)
                writer.WriteBoolean("has_projects", editRepoOption.HasProjectsOption.Value!.Value);

            if (editRepoOption.HasPullRequestsOption.IsSet)
                writer.WriteBoolean("has_pull_requests", editRepoOption.HasPullRequestsOption.Value!.Value);

            if (editRepoOption.HasReleasesOption.IsSet)
                writer.WriteBoolean("has_releases", editRepoOption.HasReleasesOption.Value!.Value);

            if (editRepoOption.HasWikiOption.IsSet)
                writer.WriteBoolean("has_wiki", editRepoOption.HasWikiOption.Value!.Value);

            if (editRepoOption.IgnoreWhitespaceConflictsOption.IsSet)
                writer.WriteBoolean("ignore_whitespace_conflicts", editRepoOption.IgnoreWhitespaceConflictsOption.Value!.Value);

            if (editRepoOption.InternalTrackerOption.IsSet)
            {
                writer.WritePropertyName("internal_tracker");
                JsonSerializer.Serialize(writer, editRepoOption.InternalTracker, jsonSerializerOptions);
            }
            // mirror_interval is written exactly as stored, with no formatting or normalisation,
            // mirroring Read's unparsed handling of the same key.
            if (editRepoOption.MirrorIntervalOption.IsSet)
                writer.WriteString("mirror_interval", editRepoOption.MirrorInterval);

            // name follows the same rules as the other strings. Its null case was checked at the
            // top of this method.
            if (editRepoOption.NameOption.IsSet)
                writer.WriteString("name", editRepoOption.Name);

            // The Private property maps to the key private, matching the Read case that fills
            // varPrivate.
            if (editRepoOption.PrivateOption.IsSet)
                writer.WriteBoolean("private", editRepoOption.PrivateOption.Value!.Value);

            if (editRepoOption.ProjectsModeOption.IsSet)
                writer.WriteString("projects_mode", editRepoOption.ProjectsMode);

            if (editRepoOption.TemplateOption.IsSet)
                writer.WriteBoolean("template", editRepoOption.TemplateOption.Value!.Value);

            // website is the last key, and Write closes the object right after it. Adding a
            // setting means updating the constructor, the Read locals and switch, the null checks,
            // the positional call and this method, with the same key spelling in each.
            if (editRepoOption.WebsiteOption.IsSet)
                writer.WriteString("website", editRepoOption.Website);
        }
    }
}
