using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Generic;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetLanguagesApiResponse : IApiResponse, IOk<Dictionary<string, long>?>
{
    /// <summary>
    /// Returns <c>true</c> if A list of programming languages ​​used in the repository and the number of bytes per language
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Returned with an error message if the repository does not exist
    /// </summary>
    bool IsNotFound { get; }
}
