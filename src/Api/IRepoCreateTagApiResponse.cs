using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateTagApiResponse : IApiResponse, IOk<Tag?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents a Tag object.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Repo does not allow creating tags
    /// </summary>
    bool IsMethodNotAllowed { get; }

    /// <summary>
    /// Returns <c>true</c> if Tag name already exists
    /// </summary>
    bool IsConflict { get; }

    /// <summary>
    /// Returns <c>true</c> if Tag name is invalid
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Repo has been archived or repo mirror setting is disabled
    /// </summary>
    bool IsLocked { get; }
}
