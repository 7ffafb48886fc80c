/*
 * Sets up dependency injection for the API client. The constructor fills one JsonSerializerOptions
 * with enum, date and per-model converters, then registers it, the API factory and the per-area
 * event classes in the given IServiceCollection. Callers then chain the returned instance through
 * the other methods. AddApiHttpClients adds one typed HttpClient per API interface,
 * ConfigureJsonOptions changes the shared serializer options, and AddTokens and UseProvider
 * register authentication tokens and a token provider. Every method writes into the same service
 * collection passed to the constructor, so nothing here is resolved until the caller builds that
 * collection into a service provider.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Api;
using Mivaza.Net.Model;
using Microsoft.Extensions.DependencyInjection;

namespace Mivaza.Net.Client
{
    /// <summary>
    /// Provides hosting configuration for Mivaza.Net.
    /// </summary>
    public class HostConfiguration
    {
        /// <summary>
        /// Every registration made by this class goes into this collection. It is only added to,
        /// never built here, so building the provider and owning its lifetime stays with the
        /// caller.
        /// </summary>
        private readonly IServiceCollection _services;
        /// <summary>
        /// Starts false and is set to true only at the end of AddApiHttpClients; nothing here
        /// resets it. The private setter keeps code outside this class from changing it, so it
        /// records whether that method finished.
        /// </summary>
        internal bool HttpClientsAdded { get; private set; } = false;

        /// <summary>
        /// A single options instance is created with the object and used throughout. The
        /// constructor fills its converter list and passes it to the options provider, and
        /// ConfigureJsonOptions later hands this same object, not a new one, to the caller's
        /// action.
        /// </summary>
        private readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions();

        /// <summary>
        /// Instantiates a new <see cref="HostConfiguration"/> class.
        /// </summary>
        public HostConfiguration(IServiceCollection services)
        {
            _services = services;
            // System.Text.Json uses the first converter in this list whose CanConvert accepts a
            // type, so order matters. Adding the string enum converter first makes enums serialize
            // as their member names instead of integers, and with its default settings it still
            // accepts integers when reading.
            _jsonOptions.Converters.Add(new JsonStringEnumConverter());
            // The date converters sit ahead of all the model converters. Under the first-match
            // rule they win over any later converter in the list that also claims the same type.
            _jsonOptions.Converters.Add(new DateTimeJsonConverter());
            _jsonOptions.Converters.Add(new DateTimeNullableJsonConverter());

            // From here on there is one converter per model type. A type with no matching
            // converter in this list falls back to the serializer's default handling. Adding a new
            // model type without adding its converter here therefore changes how that type is read
            // and written.
            _jsonOptions.Converters.Add(new APIErrorJsonConverter());
            _jsonOptions.Converters.Add(new AccessTokenJsonConverter());
            _jsonOptions.Converters.Add(new ActionArtifactJsonConverter());
            _jsonOptions.Converters.Add(new ActionArtifactsResponseJsonConverter());
            _jsonOptions.Converters.Add(new ActionRunnerJsonConverter());
            _jsonOptions.Converters.Add(new ActionRunnerLabelJsonConverter());
            _jsonOptions.Converters.Add(new ActionRunnersResponseJsonConverter());
            _jsonOptions.Converters.Add(new ActionTaskJsonConverter());
            _jsonOptions.Converters.Add(new ActionTaskResponseJsonConverter());
            _jsonOptions.Converters.Add(new ActionVariableJsonConverter());
            _jsonOptions.Converters.Add(new ActionWorkflowJsonConverter());
            _jsonOptions.Converters.Add(new ActionWorkflowRunJsonConverter());
            _jsonOptions.Converters.Add(new ActivityJsonConverter());
            _jsonOptions.Converters.Add(new ActivityPubJsonConverter());
            _jsonOptions.Converters.Add(new AddCollaboratorOptionJsonConverter());
            _jsonOptions.Converters.Add(new AddTimeOptionJsonConverter());
            _jsonOptions.Converters.Add(new AnnotatedTagJsonConverter());
            _jsonOptions.Converters.Add(new AnnotatedTagObjectJsonConverter());
            _jsonOptions.Converters.Add(new AttachmentJsonConverter());
            _jsonOptions.Converters.Add(new BadgeJsonConverter());
            _jsonOptions.Converters.Add(new BranchJsonConverter());
            _jsonOptions.Converters.Add(new BranchProtectionJsonConverter());
            _jsonOptions.Converters.Add(new ChangeFileOperationJsonConverter());
            _jsonOptions.Converters.Add(new ChangeFilesOptionsJsonConverter());
            _jsonOptions.Converters.Add(new ChangedFileJsonConverter());
            _jsonOptions.Converters.Add(new CombinedStatusJsonConverter());
            _jsonOptions.Converters.Add(new CommentJsonConverter());
            _jsonOptions.Converters.Add(new CommitJsonConverter());
            _jsonOptions.Converters.Add(new CommitAffectedFilesJsonConverter());
            _jsonOptions.Converters.Add(new CommitDateOptionsJsonConverter());
            _jsonOptions.Converters.Add(new CommitMetaJsonConverter());
            _jsonOptions.Converters.Add(new CommitStatsJsonConverter());
            _jsonOptions.Converters.Add(new CommitStatusJsonConverter());
            _jsonOptions.Converters.Add(new CommitUserJsonConverter());
            _jsonOptions.Converters.Add(new CompareJsonConverter());
            _jsonOptions.Converters.Add(new ContentsResponseJsonConverter());
            _jsonOptions.Converters.Add(new CreateAccessTokenOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateActionWorkflowDispatchJsonConverter());
            _jsonOptions.Converters.Add(new CreateBranchProtectionOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateBranchRepoOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateEmailOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateFileOptionsJsonConverter());
            _jsonOptions.Converters.Add(new CreateForkOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateGPGKeyOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateHookOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateIssueCommentOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateIssueOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateKeyOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateLabelOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateMilestoneOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateOAuth2ApplicationOptionsJsonConverter());
            _jsonOptions.Converters.Add(new CreateOrUpdateSecretOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateOrgOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreatePullRequestOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreatePullReviewCommentJsonConverter());
            _jsonOptions.Converters.Add(new CreatePullReviewOptionsJsonConverter());
            _jsonOptions.Converters.Add(new CreatePushMirrorOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateReleaseOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateRepoOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateStatusOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateTagOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateTagProtectionOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateTeamOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateUserOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateVariableOptionJsonConverter());
            _jsonOptions.Converters.Add(new CreateWikiPageOptionsJsonConverter());
            _jsonOptions.Converters.Add(new CronJsonConverter());
            _jsonOptions.Converters.Add(new DeleteEmailOptionJsonConverter());
            _jsonOptions.Converters.Add(new DeleteFileOptionsJsonConverter());
            _jsonOptions.Converters.Add(new DeployKeyJsonConverter());
            _jsonOptions.Converters.Add(new DismissPullReviewOptionsJsonConverter());
            _jsonOptions.Converters.Add(new EditAttachmentOptionsJsonConverter());
            _jsonOptions.Converters.Add(new EditBranchProtectionOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditDeadlineOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditGitHookOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditHookOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditIssueCommentOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditIssueOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditLabelOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditMilestoneOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditOrgOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditPullRequestOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditReactionOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditReleaseOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditRepoOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditTagProtectionOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditTeamOptionJsonConverter());
            _jsonOptions.Converters.Add(new EditUserOptionJsonConverter());
            _jsonOptions.Converters.Add(new EmailJsonConverter());
            _jsonOptions.Converters.Add(new ExternalTrackerJsonConverter());
            _jsonOptions.Converters.Add(new ExternalWikiJsonConverter());
            _jsonOptions.Converters.Add(new FileCommitResponseJsonConverter());
            _jsonOptions.Converters.Add(new FileDeleteResponseJsonConverter());
            _jsonOptions.Converters.Add(new FileLinksResponseJsonConverter());
            _jsonOptions.Converters.Add(new FileResponseJsonConverter());
            _jsonOptions.Converters.Add(new FilesResponseJsonConverter());
            _jsonOptions.Converters.Add(new GPGKeyJsonConverter());
            _jsonOptions.Converters.Add(new GPGKeyEmailJsonConverter());
            _jsonOptions.Converters.Add(new GeneralAPISettingsJsonConverter());
            _jsonOptions.Converters.Add(new GeneralAttachmentSettingsJsonConverter());
            _jsonOptions.Converters.Add(new GeneralRepoSettingsJsonConverter());
            _jsonOptions.Converters.Add(new GeneralUISettingsJsonConverter());
            _jsonOptions.Converters.Add(new GenerateRepoOptionJsonConverter());
            _jsonOptions.Converters.Add(new GetFilesOptionsJsonConverter());
            _jsonOptions.Converters.Add(new GitBlobResponseJsonConverter());
            _jsonOptions.Converters.Add(new GitEntryJsonConverter());
            _jsonOptions.Converters.Add(new GitHookJsonConverter());
            _jsonOptions.Converters.Add(new GitObjectJsonConverter());
            _jsonOptions.Converters.Add(new GitTreeResponseJsonConverter());
            _jsonOptions.Converters.Add(new GitignoreTemplateInfoJsonConverter());
            _jsonOptions.Converters.Add(new HookJsonConverter());
            _jsonOptions.Converters.Add(new IdentityJsonConverter());
            _jsonOptions.Converters.Add(new InternalTrackerJsonConverter());
            _jsonOptions.Converters.Add(new IssueJsonConverter());
            _jsonOptions.Converters.Add(new IssueConfigJsonConverter());
            _jsonOptions.Converters.Add(new IssueConfigContactLinkJsonConverter());
            _jsonOptions.Converters.Add(new IssueConfigValidationJsonConverter());
            _jsonOptions.Converters.Add(new IssueDeadlineJsonConverter());
            _jsonOptions.Converters.Add(new IssueFormFieldJsonConverter());
            _jsonOptions.Converters.Add(new IssueLabelsOptionJsonConverter());
            _jsonOptions.Converters.Add(new IssueMetaJsonConverter());
            _jsonOptions.Converters.Add(new IssueTemplateJsonConverter());
            _jsonOptions.Converters.Add(new LabelJsonConverter());
            _jsonOptions.Converters.Add(new LabelTemplateJsonConverter());
            _jsonOptions.Converters.Add(new LicenseTemplateInfoJsonConverter());
            _jsonOptions.Converters.Add(new LicensesTemplateListEntryJsonConverter());
            _jsonOptions.Converters.Add(new LockIssueOptionJsonConverter());
            _jsonOptions.Converters.Add(new MarkdownOptionJsonConverter());
            _jsonOptions.Converters.Add(new MarkupOptionJsonConverter());
            _jsonOptions.Converters.Add(new MergePullRequestOptionJsonConverter());
            _jsonOptions.Converters.Add(new MergeUpstreamRequestJsonConverter());
            _jsonOptions.Converters.Add(new MergeUpstreamResponseJsonConverter());
            _jsonOptions.Converters.Add(new MigrateRepoOptionsJsonConverter());
            _jsonOptions.Converters.Add(new MilestoneJsonConverter());
            _jsonOptions.Converters.Add(new NewIssuePinsAllowedJsonConverter());
            _jsonOptions.Converters.Add(new NodeInfoJsonConverter());
            _jsonOptions.Converters.Add(new NodeInfoServicesJsonConverter());
            _jsonOptions.Converters.Add(new NodeInfoSoftwareJsonConverter());
            _jsonOptions.Converters.Add(new NodeInfoUsageJsonConverter());
            _jsonOptions.Converters.Add(new NodeInfoUsageUsersJsonConverter());
            _jsonOptions.Converters.Add(new NoteJsonConverter());
            _jsonOptions.Converters.Add(new NotificationCountJsonConverter());
            _jsonOptions.Converters.Add(new NotificationSubjectJsonConverter());
            _jsonOptions.Converters.Add(new NotificationThreadJsonConverter());
            _jsonOptions.Converters.Add(new OAuth2ApplicationJsonConverter());
            _jsonOptions.Converters.Add(new OrganizationJsonConverter());
            _jsonOptions.Converters.Add(new OrganizationPermissionsJsonConverter());
            _jsonOptions.Converters.Add(new PRBranchInfoJsonConverter());
            _jsonOptions.Converters.Add(new PackageJsonConverter());
            _jsonOptions.Converters.Add(new PackageFileJsonConverter());
            _jsonOptions.Converters.Add(new PayloadCommitJsonConverter());
            _jsonOptions.Converters.Add(new PayloadCommitVerificationJsonConverter());
            _jsonOptions.Converters.Add(new PayloadUserJsonConverter());
            _jsonOptions.Converters.Add(new PermissionJsonConverter());
            _jsonOptions.Converters.Add(new PublicKeyJsonConverter());
            _jsonOptions.Converters.Add(new PullRequestJsonConverter());
            _jsonOptions.Converters.Add(new PullRequestMetaJsonConverter());
            _jsonOptions.Converters.Add(new PullReviewJsonConverter());
            _jsonOptions.Converters.Add(new PullReviewCommentJsonConverter());
            _jsonOptions.Converters.Add(new PullReviewRequestOptionsJsonConverter());
            _jsonOptions.Converters.Add(new PushMirrorJsonConverter());
            _jsonOptions.Converters.Add(new ReactionJsonConverter());
            _jsonOptions.Converters.Add(new ReferenceJsonConverter());
            _jsonOptions.Converters.Add(new ReleaseJsonConverter());
            _jsonOptions.Converters.Add(new RenameOrgOptionJsonConverter());
            _jsonOptions.Converters.Add(new RenameUserOptionJsonConverter());
            _jsonOptions.Converters.Add(new RepoCollaboratorPermissionJsonConverter());
            _jsonOptions.Converters.Add(new RepoCommitJsonConverter());
            _jsonOptions.Converters.Add(new RepoCreateReleaseAttachmentRequestJsonConverter());
            _jsonOptions.Converters.Add(new RepoTopicOptionsJsonConverter());
            _jsonOptions.Converters.Add(new RepoTransferJsonConverter());
            _jsonOptions.Converters.Add(new RepositoryJsonConverter());
            _jsonOptions.Converters.Add(new RepositoryMetaJsonConverter());
            _jsonOptions.Converters.Add(new SearchResultsJsonConverter());
            _jsonOptions.Converters.Add(new SecretJsonConverter());
            _jsonOptions.Converters.Add(new ServerVersionJsonConverter());
            _jsonOptions.Converters.Add(new StopWatchJsonConverter());
            _jsonOptions.Converters.Add(new SubmitPullReviewOptionsJsonConverter());
            _jsonOptions.Converters.Add(new TagJsonConverter());
            _jsonOptions.Converters.Add(new TagProtectionJsonConverter());
            _jsonOptions.Converters.Add(new TeamJsonConverter());
            _jsonOptions.Converters.Add(new TeamSearch200ResponseJsonConverter());
            _jsonOptions.Converters.Add(new TimelineCommentJsonConverter());
            _jsonOptions.Converters.Add(new TopicNameJsonConverter());
            _jsonOptions.Converters.Add(new TopicResponseJsonConverter());
            _jsonOptions.Converters.Add(new TrackedTimeJsonConverter());
            _jsonOptions.Converters.Add(new TransferRepoOptionJsonConverter());
            _jsonOptions.Converters.Add(new UpdateBranchProtectionPrioriesJsonConverter());
            _jsonOptions.Converters.Add(new UpdateBranchRepoOptionJsonConverter());
            _jsonOptions.Converters.Add(new UpdateFileOptionsJsonConverter());
            _jsonOptions.Converters.Add(new UpdateRepoAvatarOptionJsonConverter());
            _jsonOptions.Converters.Add(new UpdateUserAvatarOptionJsonConverter());
            _jsonOptions.Converters.Add(new UpdateVariableOptionJsonConverter());
            _jsonOptions.Converters.Add(new UserJsonConverter());
            _jsonOptions.Converters.Add(new UserBadgeOptionJsonConverter());
            _jsonOptions.Converters.Add(new UserHeatmapDataJsonConverter());
            _jsonOptions.Converters.Add(new UserSearch200ResponseJsonConverter());
            _jsonOptions.Converters.Add(new UserSettingsJsonConverter());
            _jsonOptions.Converters.Add(new UserSettingsOptionsJsonConverter());
            _jsonOptions.Converters.Add(new WatchInfoJsonConverter());
            _jsonOptions.Converters.Add(new WikiCommitJsonConverter());
            _jsonOptions.Converters.Add(new WikiCommitListJsonConverter());
            _jsonOptions.Converters.Add(new WikiPageJsonConverter());
            _jsonOptions.Converters.Add(new WikiPageMetaDataJsonConverter());
            // The provider is built only after the converter list is complete, so it receives the
            // options object with every converter above already in place.
            JsonSerializerOptionsProvider optionsProvider = new JsonSerializerOptionsProvider(_jsonOptions);
            // Registering an existing instance means the container never constructs its own. Every
            // consumer resolving JsonSerializerOptionsProvider from the built provider gets this
            // exact object.
            _services.AddSingleton(optionsProvider);
            // The factory is registered against its interface as a singleton. Within one built
            // service provider, every request for IApiFactory returns the same ApiFactory
            // instance.
            _services.AddSingleton<IApiFactory, ApiFactory>();
            // Each events class is registered as its own concrete type with singleton lifetime.
            // All consumers of, for example, IssueApiEvents in one service provider share one
            // instance, and so share any state it holds.
            _services.AddSingleton<ActivitypubApiEvents>();
            _services.AddSingleton<AdminApiEvents>();
            _services.AddSingleton<IssueApiEvents>();
            _services.AddSingleton<MiscellaneousApiEvents>();
            _services.AddSingleton<NotificationApiEvents>();
            _services.AddSingleton<OrganizationApiEvents>();
            _services.AddSingleton<PackageApiEvents>();
            _services.AddSingleton<RepositoryApiEvents>();
            _services.AddSingleton<SettingsApiEvents>();
            _services.AddSingleton<UserApiEvents>();
        }

        /// <summary>
        /// Configure all HttpClients at once with additional lambda configuration
        /// </summary>
        public HostConfiguration AddApiHttpClients(
            Action<HttpClient> client = null,
            Action<IHttpClientBuilder> builder = null)
        {
            // The default base address, the API's path on this machine, is used only when no client
            // action is given. A caller-supplied action replaces it entirely, so that action must
            // set BaseAddress itself. Typed clients built by the factory do not keep a BaseAddress
            // that is never set.
            if (client == null)
                client = c => c.BaseAddress = new Uri("http://localhost/api/v1");

            // The builders are collected first so that the optional builder action runs only after
            // all ten clients are registered. It is then applied to each builder in turn.
            var builders = new List<IHttpClientBuilder>();
            // AddHttpClient<TClient, TImplementation> registers the interface as a transient typed
            // client whose HttpClient comes from IHttpClientFactory. The client action runs when
            // each such HttpClient is created. The same delegate is passed to all ten calls, so
            // all the API clients get identical HttpClient settings, including the base address.
            builders.Add(_services.AddHttpClient<IActivitypubApi, ActivitypubApi>(client));
            builders.Add(_services.AddHttpClient<IAdminApi, AdminApi>(client));
            builders.Add(_services.AddHttpClient<IIssueApi, IssueApi>(client));
            builders.Add(_services.AddHttpClient<IMiscellaneousApi, MiscellaneousApi>(client));
            builders.Add(_services.AddHttpClient<INotificationApi, NotificationApi>(client));
            builders.Add(_services.AddHttpClient<IOrganizationApi, OrganizationApi>(client));
            builders.Add(_services.AddHttpClient<IPackageApi, PackageApi>(client));
            builders.Add(_services.AddHttpClient<IRepositoryApi, RepositoryApi>(client));
            builders.Add(_services.AddHttpClient<ISettingsApi, SettingsApi>(client));
            builders.Add(_services.AddHttpClient<IUserApi, UserApi>(client));

            // A null builder leaves the factory defaults for handlers and lifetimes unchanged.
            // Otherwise the one action is applied to every builder, so adding a message handler or
            // policy there adds it to all ten clients.
            if (builder != null)
            {
                foreach(var instance in builders)
                    builder(instance);
            }

            // The flag is set only after every registration and builder action has returned. If
            // any AddHttpClient call or the caller's builder action throws, the method exits
            // before this line and the flag stays false.
            HttpClientsAdded = true;
            // Each configuration method returns the same instance, so calls can be chained in any
            // order on one object.
            return this;
        }

        /// <summary>
        /// Configures the JsonSerializerOptions
        /// </summary>
        public HostConfiguration ConfigureJsonOptions(Action<JsonSerializerOptions> options)
        {
            // The delegate is invoked directly on the shared field with no null check, so passing
            // null throws a NullReferenceException. System.Text.Json makes an options object
            // read-only once it has been used to serialize or deserialize, and later changes then
            // throw InvalidOperationException. Any configuration through here must therefore
            // happen before clients start making calls.
            options(_jsonOptions);
            return this;
        }

        /// <summary>
        /// Adds a TokenContainer of type <typeparamref name="TTokenBase"/> to the ServiceCollection as a singleton, for multiple
        /// tokens of the same type. If you use more than one authentication token of the same type, you should
        /// wrap them in some type of that inherits from <see cref="TokenBase"/>.
        /// </summary>
        public HostConfiguration AddTokens<TTokenBase>(TTokenBase token)
            where TTokenBase : TokenBase
        {
            // The single token is wrapped in a one-element array and passed to the enumerable
            // overload. Both entry points therefore build and register the container in exactly
            // one place.
            return AddTokens(new[] { token });
        }

        /// <summary>
        /// Adds a TokenContainer of type <typeparamref name="TTokenBase"/> to the ServiceCollection as a singleton, for multiple
        /// tokens of the same type. If you use more than one authentication token of the same type, you should
        /// wrap them in some type of that inherits from <see cref="TokenBase"/>.
        /// </summary>
        public HostConfiguration AddTokens<TTokenBase>(IEnumerable<TTokenBase> tokens)
            where TTokenBase : TokenBase
        {
            // The container is constructed now, while the host is being configured, not lazily on
            // first resolution. It is created whether or not anything ever asks for it.
            var container = new TokenContainer<TTokenBase>(tokens);
            // The factory lambda returns the captured instance, so every resolution yields the
            // same container, registered under TokenContainer<TTokenBase>. Calling AddTokens twice
            // with the same token type adds a second registration. A single-service resolve then
            // returns the last one added, while resolving an IEnumerable returns both in
            // registration order.
            _services.AddSingleton(services => container);
            return this;
        }

        /// <summary>
        /// Adds an implementation of <see cref="TokenProvider{TTokenBase}"/> of type <typeparamref
        /// name="TTokenProvider"/> to the ServiceCollection as a singleton.
        /// </summary>
        public HostConfiguration UseProvider<TTokenProvider, TTokenBase>()
            where TTokenProvider : TokenProvider<TTokenBase>
            where TTokenBase : TokenBase
        {
            // The concrete provider type is registered so the container constructs it, resolving
            // its constructor parameters from the same collection. It is built once per service
            // provider on first request.
            _services.AddSingleton<TTokenProvider>();
            // The base TokenProvider<TTokenBase> service is forwarded to the concrete registration
            // through GetRequiredService, so both service types return one shared instance. A
            // direct AddSingleton<TokenProvider<TTokenBase>, TTokenProvider> registration would
            // make the container create a separate second instance with its own state.
            _services.AddSingleton<TokenProvider<TTokenBase>>(services => services.GetRequiredService<TTokenProvider>());
            return this;
        }
    }
}
