using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetEditorConfigApiResponse : IApiResponse
{
    /// <summary>
    /// Returns <c>true</c> if OK
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if No .editorconfig file found
    /// </summary>
    bool IsNotFound { get; }
}
