/*
 * Bodiless response type that flags success as OK rather than as no content.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteCommentReactionApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsOk { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
