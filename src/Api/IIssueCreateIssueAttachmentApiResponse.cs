/*
 * Response type whose created outcome carries an Attachment; bad request, not found, unprocessable
 * content and locked are flags only.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueCreateIssueAttachmentApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Attachment> { public bool IsCreated { get; } public bool IsBadRequest { get; } public bool IsNotFound { get; } public bool IsUnprocessableContent { get; } public bool IsLocked { get; }  }
