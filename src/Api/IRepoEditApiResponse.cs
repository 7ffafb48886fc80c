using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoEditApiResponse : IApiResponse, IOk<Repository?>
{
    /// <summary>
    /// Returns <c>true</c> if Success
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Forbidden to edit repository or edit a repository option
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Validation error
    /// </summary>
    bool IsUnprocessableContent { get; }
}
