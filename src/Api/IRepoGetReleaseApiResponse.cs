using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetReleaseApiResponse : IApiResponse, IOk<Release?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents a repository release
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }
}
