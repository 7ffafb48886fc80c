using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetContentsApiResponse : IApiResponse, IOk<ContentsResponse?>
{
    /// <summary>
    /// Returns <c>true</c> if Returns the blob object if the body param ref is a string. Otherwise, it returns the commit object.
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if The ref don&#39;t exist
    /// </summary>
    bool IsNotFound { get; }
}
