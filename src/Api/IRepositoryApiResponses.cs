using Mivaza.Net.Model;
using Mivaza.Net.Client;
using System.Collections.Generic;
using System.Text.Json;

namespace Mivaza.Net.Api;

/// <summary>
/// A release looked up by tag comes through IOk&lt;Release&gt;. NotFound is the only failure flag
/// declared.
/// </summary>
public interface IRepoGetReleaseByTagApiResponse : IApiResponse, IOk<Release>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Permission lookups yield a RepoCollaboratorPermission. Forbidden is declared separately from
/// NotFound.
/// </summary>
public interface IRepoGetRepoPermissionsApiResponse : IApiResponse, IOk<RepoCollaboratorPermission>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoGetReviewersApiResponse : IApiResponse, IOk<List<User>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// This contract has IsOk but does not extend IOk&lt;T&gt;, so no typed token result is exposed
/// through it. Callers can learn only whether the call succeeded. Any body has to be read through
/// IApiResponse.
/// </summary>
public interface IRepoGetRunnerRegistrationTokenApiResponse : IApiResponse
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }
}
/// <summary>
/// A single commit comes through IOk&lt;Commit&gt;. UnprocessableContent is declared besides
/// NotFound.
/// </summary>
public interface IRepoGetSingleCommitApiResponse : IApiResponse, IOk<Commit>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
public interface IRepoGetTagApiResponse : IApiResponse, IOk<Tag>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoGetTagProtectionApiResponse : IApiResponse, IOk<TagProtection>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoGetWikiPageApiResponse : IApiResponse, IOk<WikiPage>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Revisions arrive as one WikiCommitList object rather than a List, unlike
/// IRepoGetWikiPagesApiResponse, which yields a List&lt;WikiPageMetaData&gt;.
/// </summary>
public interface IRepoGetWikiPageRevisionsApiResponse : IApiResponse, IOk<WikiCommitList>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoGetWikiPagesApiResponse : IApiResponse, IOk<List<WikiPageMetaData>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Secrets are listed as a List&lt;Secret&gt;. NotFound is the only declared failure.
/// </summary>
public interface IRepoListActionsSecretsApiResponse : IApiResponse, IOk<List<Secret>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoListActivityFeedsApiResponse : IApiResponse, IOk<List<Activity>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// This contract has the same List&lt;Reference&gt; shape and flags as IRepoListGitRefsApiResponse.
/// </summary>
public interface IRepoListAllGitRefsApiResponse : IApiResponse, IOk<List<Reference>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Only IsOk is declared, so no NotFound flag exists for branch protection listing.
/// </summary>
public interface IRepoListBranchProtectionApiResponse : IApiResponse, IOk<List<BranchProtection>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }
}
/// <summary>
/// Only IsOk is declared for branch listing. The result is a List&lt;Branch&gt;.
/// </summary>
public interface IRepoListBranchesApiResponse : IApiResponse, IOk<List<Branch>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }
}
public interface IRepoListCollaboratorsApiResponse : IApiResponse, IOk<List<User>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoListGitHooksApiResponse : IApiResponse, IOk<List<GitHook>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoListGitRefsApiResponse : IApiResponse, IOk<List<Reference>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoListHooksApiResponse : IApiResponse, IOk<List<Hook>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}

public interface IRepoListKeysApiResponse : IApiResponse, IOk<List<DeployKey>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}

public interface IRepoListPinnedIssuesApiResponse : IApiResponse, IOk<List<Issue>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoListPinnedPullRequestsApiResponse : IApiResponse, IOk<List<PullRequest>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Listing pull requests is the only contract here that declares InternalServerError as its own
/// flag, next to NotFound.
/// </summary>
public interface IRepoListPullRequestsApiResponse : IApiResponse, IOk<List<PullRequest>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsInternalServerError returns true when this request responded with a HTTP status code 500.
    /// </summary>
    bool IsInternalServerError { get; }
}
public interface IRepoListPullReviewsApiResponse : IApiResponse, IOk<List<PullReview>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Push-mirror listing declares BadRequest and Forbidden as well as NotFound. The result is a
/// List&lt;PushMirror&gt;.
/// </summary>
public interface IRepoListPushMirrorsApiResponse : IApiResponse, IOk<List<PushMirror>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsBadRequest returns true when this request responded with a HTTP status code 400.
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoListReleaseAttachmentsApiResponse : IApiResponse, IOk<List<Attachment>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoListReleasesApiResponse : IApiResponse, IOk<List<Release>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Stargazers yield a List&lt;User&gt;. Forbidden is declared separately from NotFound.
/// </summary>
public interface IRepoListStargazersApiResponse : IApiResponse, IOk<List<User>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Commit statuses yield a List&lt;CommitStatus&gt;. BadRequest is declared besides NotFound.
/// </summary>
public interface IRepoListStatusesApiResponse : IApiResponse, IOk<List<CommitStatus>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsBadRequest returns true when this request responded with a HTTP status code 400.
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Statuses by ref share the List&lt;CommitStatus&gt; shape and the same flags as
/// IRepoListStatusesApiResponse.
/// </summary>
public interface IRepoListStatusesByRefApiResponse : IApiResponse, IOk<List<CommitStatus>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsBadRequest returns true when this request responded with a HTTP status code 400.
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoListSubscribersApiResponse : IApiResponse, IOk<List<User>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Only IsOk is declared for tag protection listing. The result is a List&lt;TagProtection&gt;.
/// </summary>
public interface IRepoListTagProtectionApiResponse : IApiResponse, IOk<List<TagProtection>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }
}
public interface IRepoListTagsApiResponse : IApiResponse, IOk<List<Tag>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoListTeamsApiResponse : IApiResponse, IOk<List<Team>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// The topic list is typed as a single TopicName object through IOk&lt;TopicName&gt;, not as a
/// List.
/// </summary>
public interface IRepoListTopicsApiResponse : IApiResponse, IOk<TopicName>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Merging has no typed result, because IOk&lt;T&gt; is not extended. IsOk is the only success
/// signal. Keep IsMethodNotAllowed, IsConflict and IsLocked apart when handling failures, since
/// each is declared as its own status.
/// </summary>
public interface IRepoMergePullRequestApiResponse : IApiResponse
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsMethodNotAllowed returns true when this request responded with a HTTP status code 405.
    /// </summary>
    bool IsMethodNotAllowed { get; }

    /// <summary>
    /// IsConflict returns true when this request responded with a HTTP status code 409.
    /// </summary>
    bool IsConflict { get; }

    /// <summary>
    /// IsLocked returns true when this request responded with a HTTP status code 423.
    /// </summary>
    bool IsLocked { get; }
}
/// <summary>
/// Merging from upstream yields a MergeUpstreamResponse on success. BadRequest and NotFound are the
/// declared failures.
/// </summary>
public interface IRepoMergeUpstreamApiResponse : IApiResponse, IOk<MergeUpstreamResponse>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsBadRequest returns true when this request responded with a HTTP status code 400.
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// A migration reports success as Created, and the new Repository comes through
/// ICreated&lt;Repository&gt;, not IOk. Callers must test IsCreated. IsConflict and
/// IsUnprocessableContent are distinct failure flags that callers may want to tell apart.
/// </summary>
public interface IRepoMigrateApiResponse : IApiResponse, ICreated<Repository>
{
    /// <summary>
    /// IsCreated returns true when this request was successful.
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsConflict returns true when this request responded with a HTTP status code 409.
    /// </summary>
    bool IsConflict { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// A pull-mirror sync returns no typed body, so IsOk alone tells success. Forbidden and NotFound
/// are the only failure statuses this contract names.
/// </summary>
public interface IRepoMirrorSyncApiResponse : IApiResponse
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
public interface IRepoNewPinAllowedApiResponse : IApiResponse, IOk<NewIssuePinsAllowed>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// The merged check is answered by status alone: NoContent and NotFound are the only flags. No IsOk
/// or typed result is declared, so callers must not look for a body.
/// </summary>
public interface IRepoPullRequestIsMergedApiResponse : IApiResponse
{
    /// <summary>
    /// IsNoContent returns true when this request responded with a HTTP status code 204.
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// A push-mirror sync, like the pull-mirror sync, exposes no typed result. Besides Forbidden and
/// NotFound, it also declares BadRequest.
/// </summary>
public interface IRepoPushMirrorSyncApiResponse : IApiResponse
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsBadRequest returns true when this request responded with a HTTP status code 400.
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Search yields one SearchResults object. UnprocessableContent is the only failure flag declared.
/// </summary>
public interface IRepoSearchApiResponse : IApiResponse, IOk<SearchResults>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// The signing key comes back as a plain string through IOk&lt;string&gt;, not as a model type.
/// </summary>
public interface IRepoSigningKeyApiResponse : IApiResponse, IOk<string>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }
}
/// <summary>
/// Submitting a review yields a PullReview on success. NotFound and UnprocessableContent are the
/// declared failures.
/// </summary>
public interface IRepoSubmitPullReviewApiResponse : IApiResponse, IOk<PullReview>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// Testing a hook yields no typed result. Success is NoContent, not Ok.
/// </summary>
public interface IRepoTestHookApiResponse : IApiResponse
{
    /// <summary>
    /// IsNoContent returns true when this request responded with a HTTP status code 204.
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Tracked times declare BadRequest, Forbidden and NotFound. On success, the result is a
/// List&lt;TrackedTime&gt;.
/// </summary>
public interface IRepoTrackedTimesApiResponse : IApiResponse, IOk<List<TrackedTime>>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsBadRequest returns true when this request responded with a HTTP status code 400.
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// The success case here is Accepted rather than Ok, so the typed Repository comes through
/// IAccepted&lt;Repository&gt;. Code that checks IsOk on other repository responses must check
/// IsAccepted for a transfer.
/// </summary>
public interface IRepoTransferApiResponse : IApiResponse, IAccepted<Repository>
{
    /// <summary>
    /// IsAccepted returns true when this request was successful.
    /// </summary>
    bool IsAccepted { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// Undismissing a review yields the updated PullReview on success. Forbidden, NotFound and
/// UnprocessableContent are separate flags.
/// </summary>
public interface IRepoUnDismissPullReviewApiResponse : IApiResponse, IOk<PullReview>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// Avatar updates report success as NoContent with no typed body.
/// </summary>
public interface IRepoUpdateAvatarApiResponse : IApiResponse
{
    /// <summary>
    /// IsNoContent returns true when this request responded with a HTTP status code 204.
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
/// <summary>
/// Branch updates report success as NoContent with no typed body. Forbidden, NotFound and
/// UnprocessableContent are declared as separate failure flags.
/// </summary>
public interface IRepoUpdateBranchApiResponse : IApiResponse
{
    /// <summary>
    /// IsNoContent returns true when this request responded with a HTTP status code 204.
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// Reordering branch protections succeeds with NoContent and exposes no typed result. Locked is
/// declared alongside NotFound and UnprocessableContent.
/// </summary>
public interface IRepoUpdateBranchProtectionPrioriesApiResponse : IApiResponse
{
    /// <summary>
    /// IsNoContent returns true when this request responded with a HTTP status code 204.
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// IsLocked returns true when this request responded with a HTTP status code 423.
    /// </summary>
    bool IsLocked { get; }
}
/// <summary>
/// File updates declare the widest failure set in this group: Forbidden, NotFound,
/// UnprocessableContent and Locked. On success, a FileResponse comes through
/// IOk&lt;FileResponse&gt;.
/// </summary>
public interface IRepoUpdateFileApiResponse : IApiResponse, IOk<FileResponse>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// IsLocked returns true when this request responded with a HTTP status code 423.
    /// </summary>
    bool IsLocked { get; }
}
/// <summary>
/// Updating a pull request exposes IsOk but does not extend IOk&lt;T&gt;, so no typed PullRequest
/// is reachable through this contract.
/// </summary>
public interface IRepoUpdatePullRequestApiResponse : IApiResponse
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsForbidden returns true when this request responded with a HTTP status code 403.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsConflict returns true when this request responded with a HTTP status code 409.
    /// </summary>
    bool IsConflict { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// Replacing topics succeeds with NoContent, with no typed result. Reading topics goes through
/// IRepoListTopicsApiResponse, which does carry a TopicName.
/// </summary>
public interface IRepoUpdateTopicsApiResponse : IApiResponse
{
    /// <summary>
    /// IsNoContent returns true when this request responded with a HTTP status code 204.
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// IsUnprocessableContent returns true when this request responded with a HTTP status code 422.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// Validation yields an IssueConfigValidation object. NotFound is the only declared failure.
/// </summary>
public interface IRepoValidateIssueConfigApiResponse : IApiResponse, IOk<IssueConfigValidation>
{
    /// <summary>
    /// IsOk returns true when this request was successful.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// IsNotFound returns true when this request responded with a HTTP status code 404.
    /// </summary>
    bool IsNotFound { get; }
}
