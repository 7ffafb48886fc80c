/*
 * Bodiless response type that, like comment-reaction deletion, flags success as OK.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteIssueReactionApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsOk { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
