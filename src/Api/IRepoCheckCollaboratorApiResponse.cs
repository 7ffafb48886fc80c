using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCheckCollaboratorApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if User is a collaborator
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if User is not a collaborator
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if Invalid user
    /// </summary>
    bool IsUnprocessableContent { get; }
}
