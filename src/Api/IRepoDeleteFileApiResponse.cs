using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeleteFileApiResponse : IApiResponse, IOk<FileDeleteResponse?>
{
    /// <summary>
    /// Returns <c>true</c> if Response when deleting a file in a repository
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if bad branch error when branch not found or branch protection error when deleting a file, branch is protected or content can not be deleted because of LFS file and no push access (if LFS file so send empty &amp;lt;none /&amp;gt;)
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// Returns <c>true</c> if Forbidden
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Will be returned if the file doesn&#39;t exist.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Will be returned if the repository is archived or repo mirror setting is disabled
    /// </summary>
    bool IsLocked { get; }
}
