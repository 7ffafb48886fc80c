using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateHookApiResponse : IApiResponse, ICreated<Hook?>
{
    /// <summary>
    /// Returns <c>true</c> if Hook
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Hook not found
    /// </summary>
    bool IsNotFound { get; }
}
