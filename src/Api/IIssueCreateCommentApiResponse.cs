/*
 * Response type whose created outcome carries a Comment; forbidden, not found and locked are flags
 * without bodies.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueCreateCommentApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Comment> { public bool IsCreated { get; } public bool IsForbidden { get; } public bool IsNotFound { get; } public bool IsLocked { get; }  }
