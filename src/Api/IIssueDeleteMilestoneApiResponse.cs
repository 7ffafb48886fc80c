/*
 * Bodiless response type with the same two flags as label deletion.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteMilestoneApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsNotFound { get; }  }
