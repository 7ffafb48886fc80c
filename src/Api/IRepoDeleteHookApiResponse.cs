using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeleteHookApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Hook has been deleted
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Hook not found
    /// </summary>
    bool IsNotFound { get; }
}
