using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeleteWikiPageApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Returned when the wiki page was successfully deleted
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Returned when user has no permit to edit the wiki
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Returned when the wiki page does not exist
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Returned when the repo is archived
    /// </summary>
    bool IsLocked { get; }
}
