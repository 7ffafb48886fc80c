/*
 * Success here is the created outcome, which carries an Issue; forbidden, not found and
 * precondition failed are flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueEditIssueApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Issue> { public bool IsCreated { get; } public bool IsForbidden { get; } public bool IsNotFound { get; } public bool IsPreconditionFailed { get; }  }
