using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCheckTeamApiResponse : IApiResponse, IOk<Team?>
{
    /// <summary>
    /// Returns <c>true</c> if Team is assigned to repo
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Team or repository not found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if can not assign team to user repo
    /// </summary>
    bool IsMethodNotAllowed { get; }
}
