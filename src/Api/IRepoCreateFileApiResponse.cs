using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateFileApiResponse : IApiResponse, ICreated<FileResponse?>
{
    /// <summary>
    /// Returns <c>true</c> if Response when creating a file
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Forbidden
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if The repository, ref does not exist
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if The change could not be committed.
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Repo has been archived or repo mirror setting is disabled
    /// </summary>
    bool IsLocked { get; }
}
