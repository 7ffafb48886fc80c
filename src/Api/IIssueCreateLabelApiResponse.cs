/*
 * Response type whose created outcome carries a Label body; not found and unprocessable content
 * are flags only.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IIssueCreateLabelApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Label> { public bool IsCreated { get; } public bool IsNotFound { get; } public bool IsUnprocessableContent { get; }  }
