/*
 * Success is the created outcome, which carries an Attachment; not found, unprocessable content
 * and locked are flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueEditIssueAttachmentApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Attachment> { public bool IsCreated { get; } public bool IsNotFound { get; } public bool IsUnprocessableContent { get; } public bool IsLocked { get; }  }
