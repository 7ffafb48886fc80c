using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateKeyApiResponse : IApiResponse, ICreated<DeployKey?>
{
    /// <summary>
    /// Returns <c>true</c> if Represents an deploy key
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Error creating key; this includes when a duplicate title or key is provided
    /// </summary>
    bool IsUnprocessableContent { get; }
}
