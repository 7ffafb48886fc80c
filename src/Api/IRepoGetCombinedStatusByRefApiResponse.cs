using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetCombinedStatusByRefApiResponse : IApiResponse, IOk<CombinedStatus?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents the combined status for the specified reference
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Responded when the reference does not exist
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// Returns <c>true</c> if Repository does not exist
    /// </summary>
    bool IsNotFound { get; }
}
