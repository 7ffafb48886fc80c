/*
 * Response type whose OK outcome carries a Comment; no content, forbidden and not found are
 * bodiless flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetCommentApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Comment> { public bool IsOk { get; } public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
