using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoAddPushMirrorApiResponse : IApiResponse, IOk<PushMirror?>
{
    /// <summary>
    /// Returns <c>true</c> if Success, push mirror has been added.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Validation Error
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// Returns <c>true</c> if Forbidden
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Not found
    /// </summary>
    bool IsNotFound { get; }
}
