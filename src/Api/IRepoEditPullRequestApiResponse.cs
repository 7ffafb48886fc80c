using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoEditPullRequestApiResponse : IApiResponse, ICreated<PullRequest?>
{
    /// <summary>
    /// Returns <c>true</c> if Success
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if You&#39;re not allowed to update this pull request.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if The pull request does not exist.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if The title of the pull request is already used in another open pull request to the same base branch.
    /// </summary>
    bool IsConflict { get; }

    /// <summary>
    /// Returns <c>true</c> if The pull request has been merged already.
    /// </summary>
    bool IsPreconditionFailed { get; }

    /// <summary>
    /// Returns <c>true</c> if Invalid PullRequest body
    /// </summary>
    bool IsUnprocessableContent { get; }
}
