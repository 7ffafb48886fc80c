/*
 * Response type whose OK outcome carries one Label; not found is a flag.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueGetLabelApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Label> { public bool IsOk { get; } public bool IsNotFound { get; }  }
