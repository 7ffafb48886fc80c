using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeletePushMirrorApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Success, push mirror has been deleted.
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Error
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// Returns <c>true</c> if Not found
    /// </summary>
    bool IsNotFound { get; }
}
