/*
 * Bodiless response type flagging only created and not found.
 */
namespace Mivaza.Net.Api;
public interface ILinkPackageApiResponse : Mivaza.Net.Client.IApiResponse { public bool IsCreated { get; } public bool IsNotFound { get; }  }
