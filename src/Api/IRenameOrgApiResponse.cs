using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRenameOrgApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Organization has been renamed
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Not allowed to change organization name
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if New organization name is invalid
    /// </summary>
    bool IsUnprocessableContent { get; }
}
