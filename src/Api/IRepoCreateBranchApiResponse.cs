using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateBranchApiResponse : IApiResponse, ICreated<Branch?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents a detailed git reference
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if The branch can not be created because you are not allowed to push code to this repository or the data you posted was invalid e.g either the branch name is invalid, branch already exists or the branch is protected.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if The old branch does not exist.
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if The branch with the same name already exists.
    /// </summary>
    bool IsConflict { get; }

    /// <summary>
    /// Returns <c>true</c> if The repo is archived.
    /// </summary>
    bool IsLocked { get; }
}
