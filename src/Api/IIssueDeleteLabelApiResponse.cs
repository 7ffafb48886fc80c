/*
 * Bodiless response type with only no-content and not-found flags.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteLabelApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsNotFound { get; }  }
