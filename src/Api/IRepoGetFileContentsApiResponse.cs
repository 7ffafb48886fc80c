using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Generic;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetFileContentsApiResponse : IApiResponse, IOk<List<ContentsResponse>?>
{
    /// <summary>
    /// Returns <c>true</c> if Returns an array of contents information
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Repo or ref not found
    /// </summary>
    bool IsNotFound { get; }
}
