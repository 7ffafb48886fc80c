/*
 * Response type whose OK outcome carries one Issue; not found is a flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetIssueApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Issue> { public bool IsOk { get; } public bool IsNotFound { get; }  }
