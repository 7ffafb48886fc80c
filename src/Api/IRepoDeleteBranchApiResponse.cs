using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeleteBranchApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Branch has been deleted
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Not allowed to delete protected branch, default branch, or a branch that protects files which needs approval for PR
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Branch does not exist
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if The repo is archived.
    /// </summary>
    bool IsLocked { get; }
}
