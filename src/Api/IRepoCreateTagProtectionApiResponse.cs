using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateTagProtectionApiResponse : IApiResponse, ICreated<TagProtection?>
{
    /// <summary>
    /// Returns <c>true</c> if Tag protection created
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Current user doesn&#39;t have write access to the repo
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Repository does not exist
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if The tag protection already exists
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// Returns <c>true</c> if The repo is archived.
    /// </summary>
    bool IsLocked { get; }
}
