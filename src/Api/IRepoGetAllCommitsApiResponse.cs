using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Generic;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetAllCommitsApiResponse : IApiResponse, IOk<List<Commit>?>, IConflict<APIError?>
{
    /// <summary>
    /// Returns <c>true</c> if Returns merged commits
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Returned if head branch does not exist
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Returned if the action could not be completed to the request.
    /// </summary>
    bool IsConflict { get; }
}
