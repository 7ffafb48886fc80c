using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoDeletePullReviewRequestsApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if Review request have been removed
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Forbidden to remove a review request from this PR
    /// </summary>
    bool IsForbidden { get; }

    /// <summary>
    /// Returns <c>true</c> if PR not found or user could not be found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if All review comments must be resolved before approval
    /// </summary>
    bool IsUnprocessableContent { get; }
}
