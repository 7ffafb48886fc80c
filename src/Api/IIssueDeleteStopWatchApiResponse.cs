/*
 * Bodiless response type flagging no content, forbidden, not found and conflict.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteStopWatchApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; } public bool IsConflict { get; }  }
