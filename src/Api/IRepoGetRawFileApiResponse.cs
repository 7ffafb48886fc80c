using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.IO;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetRawFileApiResponse : IApiResponse, IOk<Stream?>
{
    /// <summary>
    /// Returns <c>true</c> if Returns raw file data
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if The file does not exist.
    /// </summary>
    bool IsNotFound { get; }
}
