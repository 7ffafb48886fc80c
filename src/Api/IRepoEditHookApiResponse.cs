using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoEditHookApiResponse : IApiResponse, IOk<Hook?>
{
    /// <summary>
    /// Returns <c>true</c> if Hook
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if Hook not found
    /// </summary>
    bool IsNotFound { get; }
}
