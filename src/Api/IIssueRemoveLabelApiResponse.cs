/*
 * Bodiless response type flagging no content, forbidden, not found and unprocessable content.
 */
namespace Mivaza.Net.Api;
public interface IIssueRemoveLabelApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; } public bool IsUnprocessableContent { get; }  }
