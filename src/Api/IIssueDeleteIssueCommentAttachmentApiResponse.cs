/*
 * Bodiless response type with the same three flags as the issue-attachment delete response.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteIssueCommentAttachmentApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsNotFound { get; } public bool IsLocked { get; }  }
