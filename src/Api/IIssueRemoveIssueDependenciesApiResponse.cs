/*
 * Response type whose OK outcome carries an Issue; not found and locked are bodiless flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueRemoveIssueDependenciesApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Issue> { public bool IsOk { get; } public bool IsNotFound { get; } public bool IsLocked { get; }  }
