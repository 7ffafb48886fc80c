/*
 * Flags created, forbidden, not found and conflict; the created outcome has no typed body here.
 */
namespace Mivaza.Net.Api;
public interface IIssueStartStopWatchApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsCreated { get; } public bool IsForbidden { get; } public bool IsNotFound { get; } public bool IsConflict { get; }  }
