/*
 * Response type whose OK outcome carries a Label; not found and unprocessable content are bodiless
 * flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueEditLabelApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Label> { public bool IsOk { get; } public bool IsNotFound { get; } public bool IsUnprocessableContent { get; }  }
