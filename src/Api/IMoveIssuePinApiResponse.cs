/*
 * Bodiless response type flagging no content, forbidden and not found.
 */
namespace Mivaza.Net.Api;
public interface IMoveIssuePinApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsNoContent { get; } public bool IsForbidden { get; } public bool IsNotFound { get; }  }
