using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetApiResponse : IApiResponse, IOk<Repository?>
{
    /// <summary>
    /// Returns <c>true</c> if Success
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if The repository is private or you lack read access.
    /// </summary>
    bool IsNotFound { get; }
}
