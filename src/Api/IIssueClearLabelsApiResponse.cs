/*
 * Bodiless response type exposing only no-content, forbidden and not-found flags.
 */
namespace Mivaza.Net.Api;
public interface IIssueClearLabelsApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
