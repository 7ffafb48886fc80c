using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetPullRequestApiResponse : IApiResponse, IOk<PullRequest?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents a pull request
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Repository of PR does not exist
    /// </summary>
    bool IsNotFound { get; }
}
