/*
 * Flags OK, created, not modified and not found, and none of these outcomes has a typed body.
 */
namespace Mivaza.Net.Api;
public interface IIssueDeleteSubscriptionApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsOk { get; } public bool IsCreated { get; } public bool IsNotModified { get; } public bool IsNotFound { get; }  }
