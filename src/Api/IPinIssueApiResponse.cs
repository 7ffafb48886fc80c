using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IPinIssueApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Issue pinned
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if You're not allowed to pin an issue. Only for repo admins.
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if Issue not found
    /// </summary>
    bool IsNotFound { get; }
}
