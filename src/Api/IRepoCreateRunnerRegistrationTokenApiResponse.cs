using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateRunnerRegistrationTokenApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if The registration token
    /// </summary>
    bool IsOk { get; }
}
