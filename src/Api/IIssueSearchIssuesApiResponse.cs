/*
 * OK carries a List of Issue; the error flags are bad request and unprocessable content, and there
 * is no not-found flag.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueSearchIssuesApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.Issue>> { public bool IsOk { get; } public bool IsBadRequest { get; } public bool IsUnprocessableContent { get; }  }
