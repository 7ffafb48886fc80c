/*
 * Response type whose OK outcome carries a WatchInfo body; not found is a separate bare flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueCheckSubscriptionApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.WatchInfo> { public bool IsOk { get; } public bool IsNotFound { get; }  }
