using Mivaza.Net.Client;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IUserCurrentDeleteSubscriptionApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if No Content
    /// </summary>
    bool IsNoContent { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }
}
