using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateStatusApiResponse : IApiResponse, ICreated<CommitStatus?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents a commit status
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Invalid state
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// Returns <c>true</c> if Commit SHA does not exist
    /// </summary>
    bool IsNotFound { get; }
}
