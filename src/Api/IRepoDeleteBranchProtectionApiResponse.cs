using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeleteBranchProtectionApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Branch protection has been deleted
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if The branch protection does not exist.
    /// </summary>
    bool IsNotFound { get; }
}
