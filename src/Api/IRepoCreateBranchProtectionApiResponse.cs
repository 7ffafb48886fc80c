using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateBranchProtectionApiResponse : IApiResponse, ICreated<BranchProtection?>
{
    /// <summary>
    /// Returns <c>true</c> if Branch protection created
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Forbidden to push to this repository
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Repository does not exist
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if The branch protection for this rule already exists.
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// Returns <c>true</c> if The repo is archived.
    /// </summary>
    bool IsLocked { get; }
}
