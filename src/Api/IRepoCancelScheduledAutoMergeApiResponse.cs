using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCancelScheduledAutoMergeApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Deleted
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if No permission to write pull requests
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if There is no scheduled auto merge for this pull request
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if the Repo is locked
    /// </summary>
    bool IsLocked { get; }
}
