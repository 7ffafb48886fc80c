/*
 * Response type whose created outcome carries an Issue body; not found is a bare flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueCreateIssueBlockingApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Issue> { public bool IsCreated { get; } public bool IsNotFound { get; }  }
