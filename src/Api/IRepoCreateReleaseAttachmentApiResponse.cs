using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoCreateReleaseAttachmentApiResponse : IApiResponse, ICreated<Attachment?>
{
    /// <summary>
    /// Returns <c>true</c> if Success
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Error: bad file
    /// </summary>
    bool IsBadRequest { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }
}
