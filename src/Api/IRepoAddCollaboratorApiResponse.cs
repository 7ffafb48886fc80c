using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoAddCollaboratorApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Collaborator added
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Forbidden
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if User being added as a collaborator could not be found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if User being added as a collaborator is already a contributor
    /// </summary>
    bool IsUnprocessableContent { get; }
}
