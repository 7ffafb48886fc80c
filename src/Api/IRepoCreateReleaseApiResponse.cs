using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateReleaseApiResponse : IApiResponse, ICreated<Release?>
{
    /// <summary>
    /// Returns <c>true</c> if Returns the newly created release
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if A release with this tag name already exists
    /// </summary>
    bool IsConflict { get; }

    /// <summary>
    /// Returns <c>true</c> if Validation error
    /// </summary>
    bool IsUnprocessableContent { get; }
}
