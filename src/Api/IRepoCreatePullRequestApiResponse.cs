using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreatePullRequestApiResponse : IApiResponse, ICreated<PullRequest?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents a pull request
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Pull request has user&#39;s prohibit pull request permission
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Repository, Head or Base is not exist
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if The pull request already exists for given nase and head
    /// </summary>
    bool IsConflict { get; }

    /// <summary>
    /// Returns <c>true</c> if Invalid PullRequest body
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// Returns <c>true</c> if the Repo is archived.
    /// </summary>
    bool IsLocked { get; }
}
