/*
 * OK carries one ActionTaskResponse object rather than a list; bad request, forbidden, not found,
 * conflict and unprocessable content are flags.
 */
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IListActionTasksApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.ActionTaskResponse> { public bool IsOk { get; } public bool IsBadRequest { get; } public bool IsForbidden { get; } public bool IsNotFound { get; } public bool IsConflict { get; } public bool IsUnprocessableContent { get; }  }
