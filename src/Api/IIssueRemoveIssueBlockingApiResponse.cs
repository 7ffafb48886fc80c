/*
 * Response type whose OK outcome carries an Issue; not found is a flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueRemoveIssueBlockingApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Issue> { public bool IsOk { get; } public bool IsNotFound { get; }  }
