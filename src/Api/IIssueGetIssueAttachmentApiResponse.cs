/*
 * Response type whose OK outcome carries one Attachment; not found is a flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetIssueAttachmentApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Attachment> { public bool IsOk { get; } public bool IsNotFound { get; }  }
