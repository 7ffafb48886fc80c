using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDownloadPullDiffOrPatchApiResponse : IApiResponse, IOk<string?>
{
    /// <summary>
    /// Returns <c>true</c> if success
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Pull request does not exist
    /// </summary>
    bool IsNotFound { get; }
}
