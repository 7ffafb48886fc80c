/*
 * Response type whose OK outcome carries a List of Comment; not found is a bare flag.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetCommentsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.Comment>> { public bool IsOk { get; } public bool IsNotFound { get; }  }
