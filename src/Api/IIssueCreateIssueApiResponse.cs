/*
 * Response type whose created outcome carries an Issue; forbidden, not found, precondition failed,
 * unprocessable content and locked are bodiless flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueCreateIssueApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Issue> { public bool IsCreated { get; } public bool IsForbidden { get; } public bool IsNotFound { get; } public bool IsPreconditionFailed { get; } public bool IsUnprocessableContent { get; } public bool IsLocked { get; }  }
