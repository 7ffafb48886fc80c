using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Generic;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetLicensesApiResponse : IApiResponse, IOk<List<string>?>
{
    /// <summary>
    /// Returns <c>true</c> if returns the licenses of the repository
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Returned with an error message if the repository does not exist
    /// </summary>
    bool IsNotFound { get; }
}
