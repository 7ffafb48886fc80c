/*
 * Response type whose created outcome carries an IssueDeadline; forbidden and not found are flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueEditIssueDeadlineApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.IssueDeadline> { public bool IsCreated { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
