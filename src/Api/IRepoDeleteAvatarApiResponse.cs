using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeleteAvatarApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Success
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if No custom avatar has been uploaded.
    /// </summary>
    bool IsNotFound { get; }
}
