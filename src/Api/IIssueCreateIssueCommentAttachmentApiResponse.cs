/*
 * Response type whose created outcome carries an Attachment; unlike the issue-attachment create
 * response, it also has a forbidden flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueCreateIssueCommentAttachmentApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Attachment> { public bool IsCreated { get; } public bool IsBadRequest { get; } public bool IsForbidden { get; } public bool IsNotFound { get; } public bool IsUnprocessableContent { get; } public bool IsLocked { get; }  }
