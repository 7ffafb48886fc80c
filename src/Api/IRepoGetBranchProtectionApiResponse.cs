using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetBranchProtectionApiResponse : IApiResponse, IOk<BranchProtection?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents a branch protection for a repository
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if The branch protection does not exist.
    /// </summary>
    bool IsNotFound { get; }
}
