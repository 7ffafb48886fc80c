using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoEditReleaseAttachmentApiResponse : IApiResponse, ICreated<Attachment?>
{
    /// <summary>
    /// Returns <c>true</c> if Success
    /// </summary>
    bool IsCreated { get; }

    /// <summary>
    /// Returns <c>true</c> if Not Found
    /// </summary>
    bool IsNotFound { get; }

    /// <summary>
    /// Returns <c>true</c> if The attachment links to an external URL and can not be downloaded
    /// </summary>
    bool IsUnprocessableContent { get; }
}
