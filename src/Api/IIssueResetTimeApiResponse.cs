/*
 * Bodiless response type with the same four flags as the tracked-time delete response.
 */
namespace Mivaza.Net.Api;
public interface IIssueResetTimeApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsBadRequest { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
