using System.Collections.Generic;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IGetRepoVariablesListApiResponse : IApiResponse, IOk<List<ActionVariable>?>
{
    /// <summary>
    /// Returns <c>true</c> if Success
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Bad Request
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }
}
