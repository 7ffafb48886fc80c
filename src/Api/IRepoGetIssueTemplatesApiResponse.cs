using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Generic;
using System.Text.Json;
namespace Mivaza.Net.Api;

/// <summary>
/// API response object
/// </summary>
public partial interface IRepoGetIssueTemplatesApiResponse : IApiResponse, IOk<List<IssueTemplate>?>
{
    /// <summary>
    /// Returns <c>true</c> if Returns the issue templates
    /// </summary>
    bool IsOk { get; }

    /// <summary>
    /// Returns <c>true</c> if A repository of the owner name does not exist.
    /// </summary>
    bool IsNotFound { get; }
}
