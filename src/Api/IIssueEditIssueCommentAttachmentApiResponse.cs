/*
 * Same shape as the issue-attachment edit response: the created outcome carries an Attachment,
 * plus three bodiless flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueEditIssueCommentAttachmentApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Attachment> { public bool IsCreated { get; } public bool IsNotFound { get; } public bool IsUnprocessableContent { get; } public bool IsLocked { get; }  }
