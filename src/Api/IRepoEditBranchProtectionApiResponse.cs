using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoEditBranchProtectionApiResponse : IApiResponse, IOk<BranchProtection?>
{
    /// <summary>
    /// Returns <c>true</c> if Success
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Repository does not exist
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Invalid branch protection patterns
    /// </summary>
    bool IsUnprocessableContent { get; }

    /// <summary>
    /// Returns <c>true</c> if The repo is archived.
    /// </summary>
    bool IsLocked { get; }
}
