using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeleteTagApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Tag deleted
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Tag not found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Repo does not allow deleting tags
    /// </summary>
    bool IsMethodNotAllowed { get; }

    /// <summary>
    /// Returns <c>true</c> if Tag protected
    /// </summary>
    bool IsConflict { get; }

    /// <summary>
    /// Returns <c>true</c> if Tag name could not be located
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Repo has been archived or repo mirror setting is disabled
    /// </summary>
    bool IsLocked { get; }
}
