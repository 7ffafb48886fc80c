/*
 * Same four flags as the start response, with the created outcome again untyped.
 */
namespace Mivaza.Net.Api;
public interface IIssueStopStopWatchApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsCreated { get; } public bool IsForbidden { get; } public bool IsNotFound { get; } public bool IsConflict { get; }  }
