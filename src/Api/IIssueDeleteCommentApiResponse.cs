/*
 * Bodiless response type with the same three flags as the deprecated comment-delete response.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteCommentApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
