/*
 * As in the non-deprecated comment-edit response, OK carries a Comment, but this type has no
 * locked flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueEditCommentDeprecatedApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Comment> { public bool IsOk { get; } public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
