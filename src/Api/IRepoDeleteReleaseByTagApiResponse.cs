using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeleteReleaseByTagApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Release deleted
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Tag name could not be locate.
    /// </summary>
    bool IsUnprocessableContent { get; }
}
