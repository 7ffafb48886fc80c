/*
 * Bodiless response type exposing no-content, forbidden and not-found flags.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
