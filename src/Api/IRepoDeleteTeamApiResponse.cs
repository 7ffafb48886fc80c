using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeleteTeamApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Team removed from repo
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Team or repository not found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if can not remove team from user repo
    /// </summary>
    bool IsMethodNotAllowed { get; }

    /// <summary>
    /// Returns <c>true</c> if Team is not from the same organization
    /// </summary>
    bool IsUnprocessableContent { get; }
}
