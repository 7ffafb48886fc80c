using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.IO;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetRawFileOrLFSApiResponse : IApiResponse, IOk<Stream?>
{
    /// <summary>
    /// Returns <c>true</c> if Returns raw file data or the LFS object as defined in the text file
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if The file does not exist.
    /// </summary>
    bool IsNotFound { get; }
}
