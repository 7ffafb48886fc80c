/*
 * Bodiless response type with the same three flags as the lock response.
 */
namespace Mivaza.Net.Api;
public interface IIssueUnlockIssueApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
