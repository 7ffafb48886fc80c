/*
 * Response type whose created outcome carries an Issue body; not found and locked are flags only.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueCreateIssueDependenciesApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Issue> { public bool IsCreated { get; } public bool IsNotFound { get; } public bool IsLocked { get; }  }
