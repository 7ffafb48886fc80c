/*
 * Response type whose OK outcome carries a List of Attachment; not found is a flag.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueListIssueAttachmentsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.Attachment>> { public bool IsOk { get; } public bool IsNotFound { get; }  }
