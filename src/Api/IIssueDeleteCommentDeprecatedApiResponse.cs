/*
 * Bodiless response type whose flags exactly match the non-deprecated comment-delete response.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteCommentDeprecatedApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
