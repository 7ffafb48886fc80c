/*
 * Bodiless response type flagging no content, bad request, forbidden and not found.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteTimeApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsBadRequest { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
