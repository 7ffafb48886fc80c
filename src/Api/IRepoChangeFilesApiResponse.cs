using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoChangeFilesApiResponse : IApiResponse, ICreated<FilesResponse?>
{
    /// <summary>
    /// Returns <c>true</c> if Response for sucessful file change
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Will be returned if the user doesn&#39;t have permission to change the file. This includes branch protection.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Will be returned if the file or repo does not exist.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Will be returned if there are changes to files which weren&#39;t asked to be changed.
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Repo has been archived or repo mirror setting is disabled
    /// </summary>
    bool IsLocked { get; }
}
