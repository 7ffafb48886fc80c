using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetBranchApiResponse : IApiResponse, IOk<Branch?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents a detailed git reference
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if The branch does not exist.
    /// </summary>
    bool IsNotFound { get; }
}
